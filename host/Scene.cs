// Part of the host (the Unity player's stand-in): builds in code the scene and prefabs that the scripts expect.
// No Unity scene file came with the scripts; art and sound are blank placeholders (a SpriteRenderer with no sprite, a clip with a name only).
using UnityEngine;

static partial class Scene
{
    // Objects that both parts of the scene use (set by BuildMenus, read by BuildGameplay).
    public static GameObject CameraRig, MainCamera, Crosshair, MusicPlayer;
    public static GUIManager Gui;
    public static AudioManager Audio;
    public static Gameplay Gameplay; // set by BuildGameplay, read by `show`

    public static void Build()
    {
        BuildMenus();
        BuildGameplay();
        // Every keyed text of both parts (Txt with a key) is joined to GUIManager's TranslateThis.
        var tt = Gui.GetComponent<TranslateThis>();
        foreach (var kv in tr)
        {
            typeof(TranslateThis).GetField("BUTTON_" + kv.Key).SetValue(tt, true);
            typeof(TranslateThis).GetField("TRANSLATE_" + kv.Key).SetValue(tt, kv.Value.ToArray());
        }
    }
}

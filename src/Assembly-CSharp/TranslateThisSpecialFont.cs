/*
 * Sets its TextMesh font size every frame to the langSize entry for SaveManager.language, so
 * langSize needs one entry per language index used.
 */
using UnityEngine;

public class TranslateThisSpecialFont : MonoBehaviour
{
	public int[] langSize;
	private TextMesh thisText;
	private void Start()
	{
		thisText = gameObject.GetComponent<TextMesh>();
	}
	private void Update()
	{
		if (thisText.fontSize != langSize[SaveManager.language])
		{
			thisText.fontSize = langSize[SaveManager.language];
		}
	}
}

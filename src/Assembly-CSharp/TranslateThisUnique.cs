/*
 * Keeps its TextMesh showing the inspector string for the current SaveManager.language, checked
 * every frame so a language change shows at once. Indices 0 to 9 map in order to english, russian,
 * german, chinesesimp, spanish, french, italian, portuguese, japanese and korean; any other index
 * leaves the text unchanged.
 */
using UnityEngine;

public class TranslateThisUnique : MonoBehaviour
{
	private TextMesh thisText;
	[TextArea]
	public string english;
	[TextArea]
	public string russian;
	[TextArea]
	public string german;
	[TextArea]
	public string chinesesimp;
	[TextArea]
	public string spanish;
	[TextArea]
	public string french;
	[TextArea]
	public string italian;
	[TextArea]
	public string portuguese;
	[TextArea]
	public string japanese;
	[TextArea]
	public string korean;
	private void Start()
	{
	}
	private void Update()
	{
		// The TextMesh is looked up every frame, because Start does nothing.
		thisText = gameObject.GetComponent<TextMesh>();
		if (SaveManager.language == 0)
		{
			// The text is assigned only when it differs, so the mesh is not rewritten every frame;
			// each return skips nothing, since the chain is the end of the method.
			if (thisText.text != english)
			{
				thisText.text = english;
				return;
			}
		}
		else if (SaveManager.language == 1)
		{
			if (thisText.text != russian)
			{
				thisText.text = russian;
				return;
			}
		}
		else if (SaveManager.language == 2)
		{
			if (thisText.text != german)
			{
				thisText.text = german;
				return;
			}
		}
		else if (SaveManager.language == 3)
		{
			if (thisText.text != chinesesimp)
			{
				thisText.text = chinesesimp;
				return;
			}
		}
		else if (SaveManager.language == 4)
		{
			if (thisText.text != spanish)
			{
				thisText.text = spanish;
				return;
			}
		}
		else if (SaveManager.language == 5)
		{
			if (thisText.text != french)
			{
				thisText.text = french;
				return;
			}
		}
		else if (SaveManager.language == 6)
		{
			if (thisText.text != italian)
			{
				thisText.text = italian;
				return;
			}
		}
		else if (SaveManager.language == 7)
		{
			if (thisText.text != portuguese)
			{
				thisText.text = portuguese;
				return;
			}
		}
		else if (SaveManager.language == 8)
		{
			if (thisText.text != japanese)
			{
				thisText.text = japanese;
				return;
			}
		}
		else if (SaveManager.language == 9 && thisText.text != korean)
		{
			thisText.text = korean;
			return;
		}
	}
}

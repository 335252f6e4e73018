// Stand-in for Unity's UI package: the Image and Text fields that the game's scripts set.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

// Stand-in for TextMesh Pro's text components.
namespace TMPro
{
	public class TMP_Text : UnityEngine.UI.MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class TextMeshProUGUI : TMP_Text { }
}

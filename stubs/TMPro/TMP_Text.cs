// Stand-in for TextMesh Pro (TMPro): plain text components that keep their text and colour, no rendering.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text = "";
        public int maxVisibleCharacters = 99999;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}

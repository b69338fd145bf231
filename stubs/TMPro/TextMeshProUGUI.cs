// Stand-in for TextMeshPro's UI text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;

        public void SetText(string text) => this.text = text;
    }
}

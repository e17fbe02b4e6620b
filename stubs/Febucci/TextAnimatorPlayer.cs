// Stand-in for Text Animator's TextAnimatorPlayer (Febucci.UI): a typewriter over the TMP text on its GameObject.
using UnityEngine;
using UnityEngine.Events;
using TMPro;

namespace Febucci.UI
{
    public class TextAnimatorPlayer : MonoBehaviour
    {
        private const float CharDelay = 0.03f;
        public UnityEvent onTextShowed = new UnityEvent();
        private TMP_Text tmp;
        private string seenText;
        private bool typing;
        private float timer;

        private void Awake()
        {
            tmp = GetComponent<TMP_Text>();
            seenText = tmp.text;
        }

        private void Update()
        {
            if (tmp.text != seenText)
            {
                seenText = tmp.text;
                tmp.maxVisibleCharacters = 0;
                typing = true;
                timer = 0;
            }
            if (!typing)
            {
                return;
            }
            timer += Time.deltaTime;
            while (timer >= CharDelay && tmp.maxVisibleCharacters < seenText.Length)
            {
                timer -= CharDelay;
                tmp.maxVisibleCharacters++;
            }
            if (tmp.maxVisibleCharacters >= seenText.Length)
            {
                SkipTypewriter();
            }
        }

        public void SkipTypewriter()
        {
            seenText = tmp.text;
            tmp.maxVisibleCharacters = 99999;
            typing = false;
            onTextShowed.Invoke();
        }
    }
}

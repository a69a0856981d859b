// Stand-in for the Unity engine's UI.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public Text textComponent;
        bool focused;

        public string text
        {
            get => textComponent.text;
            set => textComponent.text = value;
        }

        public void Select() => focused = true;

        public void ActivateInputField() => focused = true;

        void LateUpdate()
        {
            // Appends typed text with no backspace or caret handling, unlike Unity's field.
            if (focused)
                text += Input.inputString;
        }
    }
}

namespace UnityEngine.SceneManagement
{
}

// Stands in for the Unity engine's UI package: text, input field and button as plain state.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.black;
    }

    /// <summary>
    /// What is typed into it shows on its textComponent.
    /// </summary>
    public class InputField : Component
    {
        private string value = string.Empty;

        public Text textComponent { get; set; }

        public string text
        {
            get { return value; }
            set
            {
                this.value = value;
                if (textComponent != null)
                {
                    textComponent.text = value;
                }
            }
        }

        /// <summary>
        /// Focus is the host's: it types into the active input field.
        /// </summary>
        public void ActivateInputField()
        {
        }
    }

    /// <summary>
    /// The host runs what the scene wires to a button that is active and interactable.
    /// </summary>
    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }
}

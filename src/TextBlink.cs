using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no fields or behaviour, and Unity creates instances through AddComponent or the scene, not
/// through this constructor.
/// </summary>
public class TextBlink : MonoBehaviour
{
    public TextBlink()
    {
    }
}

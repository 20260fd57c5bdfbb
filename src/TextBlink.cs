using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no fields or behaviour.
/// </summary>
public class TextBlink : MonoBehaviour
{
}

// Stand-in for Unity's UnityEngine.UI (not Unity's code).
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text;
}

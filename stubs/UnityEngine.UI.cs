// Stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Text : Component {
    private string value;
    public string text { get { return value; } set { Debug.Log(this.value = value); } }
}

public class Image : Component { }

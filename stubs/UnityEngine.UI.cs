// Stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Text : Component {
    public string text { set { Debug.Log(value); } }
}

public class Image : Component { }

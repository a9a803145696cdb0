// A plain stand-in for 2D Toolkit's UI renderer: labels, sprites and buttons that keep what they
// would show. Nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
	/// <summary>What the label shows, as of the last Commit.</summary>
	public string shown { get; private set; } = "";
	public void Commit() { shown = text; }
}

public class tk2dSprite : MonoBehaviour
{
	public string sprite { get; private set; }
	public void SetSprite(string name) { sprite = name; }
}

public class tk2dButton : MonoBehaviour { }

// Stand-in for the Daikon Forge GUI plug-in: only the controls and members the game's scripts use.
// A click signals OnClick(control, args) to the control's object and then to each of its parents.
using UnityEngine;

public class dfMouseEventArgs
{
	public dfControl Source;

	public dfMouseEventArgs(dfControl source)
	{
		Source = source;
	}
}

public class dfControl : MonoBehaviour
{
	public Vector3 RelativePosition { get; set; }

	public void DoClick()
	{
		dfMouseEventArgs args = new dfMouseEventArgs(this);
		for (Transform t = transform; t != null; t = t.parent)
		{
			foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>())
			{
				Engine.Call(b, "OnClick", this, args);
			}
		}
	}
}

public class dfPanel : dfControl
{
}

public class dfSprite : dfControl
{
	public int Width { get; set; }
}

public class dfLabel : dfControl
{
	public string Text { get; set; } = string.Empty;
}

public class dfTextbox : dfControl
{
	public string Text { get; set; } = string.Empty;
}

public class dfTweenVector3 : MonoBehaviour
{
	public bool IsPlaying { get; private set; }

	public void Play()
	{
		IsPlaying = true;
		Debug.Log("tween " + name + " plays");
	}
}

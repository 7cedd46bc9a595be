using UnityEngine;

/// <summary>
/// Covers the screen with a colour, from clear to opaque over fadeOutTime seconds, loads the
/// level, clears again over fadeInTime seconds and then removes itself. It lives on its own object
/// kept across the load.
/// </summary>
public class AutoFade : MonoBehaviour
{
	private string level;
	private float fadeOutTime;
	private float fadeInTime;
	private Color color;
	private float alpha;
	private bool isFadingIn;
	private Texture fillTexture;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		GameObject fadeObject = new GameObject("AutoFade");
		DontDestroyOnLoad(fadeObject);
		AutoFade fade = fadeObject.AddComponent<AutoFade>();
		fade.level = level;
		fade.fadeOutTime = fadeOutTime;
		fade.fadeInTime = fadeInTime;
		fade.color = color;
	}

	void Awake()
	{
		fillTexture = Resources.Load<Texture>("color");
	}

	void Update()
	{
		if (!isFadingIn)
		{
			alpha += Time.deltaTime / fadeOutTime;
			if (alpha >= 1)
			{
				alpha = 1;
				isFadingIn = true;
				Application.LoadLevel(level);
			}
		}
		else
		{
			alpha -= Time.deltaTime / fadeInTime;
			if (alpha <= 0)
				Destroy(gameObject);
		}
	}

	void OnGUI()
	{
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fillTexture);
	}
}

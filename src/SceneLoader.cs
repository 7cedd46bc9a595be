/*
 * Loads PlayScene additively and shows a loading texture while any level is loading, then destroys
 * its own root object.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {

	public Texture loading;
	// Use this for initialization
	void Start () {

		/* Loading PlayScene */
		Application.LoadLevelAdditive("PlayScene");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
		}
	}

	void OnGUI(){
		if(Application.isLoadingLevel){
			// Scales a 480x800 layout to the real screen, so the texture fills it at any
			// resolution.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/480f, Screen.height/800f, 1));
			GUI.DrawTexture(new Rect(0,0,480,800),loading);
		} else {
			Destroy(transform.root.gameObject);
		}
	}

	public void OnApplicationFocus () { }
	public void OnApplicationPause () { }
	public void OnApplicationQuit () { }
}

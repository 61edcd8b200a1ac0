/*
 * Runs the player setup screen shown before the game scene. Each of the four seats holds a setting
 * from 0 to 2, which indexes pstatus for its label and is cycled through SelectPlayer by left and
 * right buttons. DontDestroyOnLoad keeps this object alive, so the seat settings and gTurn remain
 * available after Play loads scene 1.
 */
using UnityEngine;

[System.Serializable]
public class setup : MonoBehaviour {
	public GUISkin ludoSkin;
	public Texture2D title;
	public Texture2D redpawn;
	public Texture2D yellowpawn;
	public Texture2D bluepawn;
	public Texture2D greepawn;
	public int p1set;
	public int p2set;
	public int p3set;
	public int p4set;
	public int gTurn;
	public string[] pstatus;
	public AudioClip navSound;
	public float playpos;
	public float topcat;
	public float botcat;
	/// <summary>
	/// Defaults to seat 1 human and seat 2 CPU, with the other two seats off.
	/// </summary>
	public virtual void Awake () {
		DontDestroyOnLoad(gameObject);
		gTurn=0;
		p1set = (int)Player.human;
		p2set = (int)Player.cpu;
		p3set = (int)Player.off;
		p4set = (int)Player.off;
	}
	public virtual void Start(){
		Resources.UnloadUnusedAssets();
	}
	public virtual void OnGUI () {
		GUI.skin = ludoSkin;
		// The GUI is laid out on an 800 by 550 canvas and scaled to the real screen, so every
		// rectangle below uses those units.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 550.0f, 1));
		
		GUI.DrawTexture(new Rect(150,topcat-70,80,80), yellowpawn, ScaleMode.ScaleToFit, true, 0);
		// pstatus needs at least three entries because a seat setting indexes it.
		GUI.Label(new Rect(135,topcat,165,40), pstatus[p2set], "info");
		
		GUI.DrawTexture(new Rect(520,topcat-70,80,80), greepawn, ScaleMode.ScaleToFit, true, 0);
		GUI.Label(new Rect(490,topcat,165,40), pstatus[p3set], "info");
		
		GUI.DrawTexture(new Rect(100,botcat-70,100,80), redpawn, ScaleMode.ScaleToFit, true, 0);
		GUI.Label(new Rect(70,botcat,165,40), pstatus[p1set], "info");
		
		GUI.DrawTexture(new Rect(600,botcat-70,100,80), bluepawn, ScaleMode.ScaleToFit, true, 0);
		GUI.Label(new Rect(565,botcat,165,40), pstatus[p4set], "info");
		
		int temp;
		if (GUI.Button(new Rect(95,topcat,35,40),"","lbutton")){
			temp = p2set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p2set = SelectPlayer(temp, -1);
		}if (GUI.Button(new Rect(305,topcat,35,40),"","rbutton")){
			temp = p2set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p2set = SelectPlayer(temp, 1);
		}
		
		if (GUI.Button(new Rect(30,botcat,35,40),"","lbutton")){
			temp = p1set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p1set = SelectPlayer(temp, -1);
		}if (GUI.Button(new Rect(240,botcat,35,40),"","rbutton")){
			temp = p1set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p1set = SelectPlayer(temp, 1);
		}
		
		
		if (GUI.Button(new Rect(448,topcat,35,40),"","lbutton")){
			temp = p3set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p3set = SelectPlayer(temp, -1);
		}if (GUI.Button(new Rect(660,topcat,35,40),"","rbutton")){
			temp = p3set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p3set = SelectPlayer(temp, 1);
		}
		
		if (GUI.Button(new Rect(525,botcat,35,40),"","lbutton")){
			temp = p4set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p4set = SelectPlayer(temp, -1);
		}if (GUI.Button(new Rect(735,botcat,35,40),"","rbutton")){
			temp = p4set;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			p4set = SelectPlayer(temp, 1);
		}
		
		
		// gTurn becomes the first seat, checked from 1 to 4, whose setting is above zero; if no
		// setting is above zero, Play loads nothing.
		if (GUI.Button(new Rect(playpos,400,160,80),"","okbutton")){
			if(p1set>0)gTurn = 1;
			else if(p2set>0)gTurn = 2;
			else if(p3set>0)gTurn = 3;
			else if(p4set>0)gTurn = 4;
			GetComponent<AudioSource>().PlayOneShot(navSound);
			if(gTurn > 0)Application.LoadLevel(1);
		}
	}
	/// <summary>
	/// Steps a setting by v and wraps within 0 to 2: 2 plus 1 becomes 0, and 0 minus 1 becomes 2.
	/// </summary>
	public virtual int SelectPlayer(int temp, int v){
		temp+=v;
		if(temp>2)temp=0;
		if(temp<0)temp=2;
		return temp;
	}
}

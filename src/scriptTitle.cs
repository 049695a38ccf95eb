/*
 * Runs a title screen: at start it reads two saved counts, swaps title sprites on non-Japanese
 * systems and shows both counts and their sum as three-digit sprite numbers. Each frame a new
 * touch or click raycasts from the main camera, and hitting but_play starts a delayed load of the
 * main scene. On Android, Home, Escape or Menu quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class scriptTitle : MonoBehaviour
{
	public Sprite[] spriteImage = new Sprite[11];

	public Sprite testSprite;

	public AudioClip clickSE;

	public Sprite locTitle;

	public Sprite locKanban;

	/// <summary>
	/// Cleared once play is pressed, so later taps in this scene do nothing.
	/// </summary>
	private bool enableClick = true;

	private int saveCn;

	private int saveWn;

	/// <summary>
	/// Holds the touch being handled, because tapAction reads its position from this field.
	/// </summary>
	private Touch touch;

	private bool supportsMultiTouch;

	public virtual void Start()
	{
		// GetInt returns 0 when the key was never saved.
		saveCn = PlayerPrefs.GetInt("cNum");
		saveWn = PlayerPrefs.GetInt("wNum");
		supportsMultiTouch = Input.multiTouchEnabled;
		localize();
		setNumber();
	}

	public virtual void localize()
	{
		if (Application.systemLanguage != SystemLanguage.Japanese)
		{
			GameObject.Find("title_title").GetComponent<SpriteRenderer>().sprite = locTitle;
			GameObject.Find("kanban_text_j").GetComponent<SpriteRenderer>().sprite = locKanban;
		}
	}

	public virtual void Update()
	{
		if (enableClick)
		{
			if (supportsMultiTouch)
			{
				int count = Input.touchCount;
				if (count > 0)
				{
					for (int i = 0; i < count; i++)
					{
						// Assigned before tapAction runs, so each touch that began this frame
						// raycasts from its own position.
						touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Began)
						{
							tapAction();
						}
					}
				}
			}
			else if (Input.GetMouseButtonDown(0))
			{
				tapAction();
			}
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
			{
				Application.Quit();
			}
		}
	}

	public virtual void tapAction()
	{
		Vector3 hitPoint = default(Vector3);
		GameObject hitObject = null;
		RaycastHit hitInfo = default(RaycastHit);
		Ray ray = Camera.main.ScreenPointToRay(supportsMultiTouch ? (Vector3)touch.position : Input.mousePosition);
		if (Physics.Raycast(ray, out hitInfo))
		{
			hitPoint = hitInfo.point;
			hitObject = hitInfo.transform.gameObject;
			string name = hitObject.name;
			if (name == "but_play")
			{
				enableClick = false;
				playSE(clickSE, 1f);
				GameObject.Find("but_play_ani").GetComponent<Animator>().SetTrigger("push");
				StartCoroutine(playGame());
			}
		}
	}

	public virtual IEnumerator playGame()
	{
		// Waits for the button animation, then for the Root clear animation, before the scene
		// changes.
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Root").GetComponent<Animator>().SetTrigger("clear");
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("main");
	}

	public virtual void setNumber()
	{
		changeNum("cnum", saveCn);
		changeNum("wnum", saveWn);
		changeNum("tnum", saveCn + saveWn);
	}

	public virtual void changeNum(string objn, int score)
	{
		// Clamps to three digits. For example, 123 gives ones 3, tens (23-3)/10 = 2 and hundreds
		// (123-2)/100 = 1 by integer division.
		if (score > 999)
		{
			score = 999;
		}
		int ones = score % 10;
		int tens = (score % 100 - ones) / 10;
		int hundreds = (score % 1000 - tens) / 100;
		// Each digit indexes spriteImage, and the targets are found by the name suffixes _100, _10
		// and _1.
		GameObject.Find(objn + "_100").GetComponent<SpriteRenderer>().sprite = spriteImage[hundreds];
		GameObject.Find(objn + "_10").GetComponent<SpriteRenderer>().sprite = spriteImage[tens];
		GameObject.Find(objn + "_1").GetComponent<SpriteRenderer>().sprite = spriteImage[ones];
	}

	public virtual void playSE(AudioClip soundClip, float volume)
	{
		AudioSource.PlayClipAtPoint(soundClip, Camera.main.transform.position, volume);
	}
}

/*
 * Runs a tap-to-answer letter quiz over a scrolling background scene. Start sets up the scene and
 * then calls correctAns, which changes the stage backdrop and starts nextQ. nextQ picks a target
 * letter and three choices and turns clicks back on. Update passes taps to tapAction, which
 * raycasts and calls checkAnswer. A correct answer starts correctAns again, so the loop repeats,
 * and a wrong one re-enables clicks after a pause. The shared fields enableClick, bgSpeed,
 * speedUp/speedDown and the counters tie these steps together, and the two tallies are written to
 * PlayerPrefs as running totals.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptMain : MonoBehaviour{

	//-----Display Obj Settings -----
	public Sprite[] alphabet = new Sprite[26];
	public AudioClip[] abcVoice = new AudioClip[26];
	public GameObject aniBGground;
	public Material[] aniBGgroundMat = new Material[5];
	public GameObject aniBGsky;
	public Material[] aniBGskyMat = new Material[5];
	public GameObject aniBGmountain;
	/// <summary>
	/// Holds 15 sprites, three per background stage for stages 1 to 5; bgRepeat picks from the
	/// three-sprite slice of its stage.
	/// </summary>
	public Sprite[] aniBGmountainSprite = new Sprite[15];
	public GameObject aniBGtunnel;
	public Sprite[] aniBGcloudSprite = new Sprite[15];
	public GameObject wheel1;
	public GameObject wheel2;
	public GameObject wheel3;
	public GameObject wheel4;
	public GameObject truckBase;
	public GameObject eWheel1;
	public GameObject eWheel2;
	public GameObject eWheel3;
	public GameObject eWheel4;
	/// <summary>
	/// Indexed by enemyCharaNum-1, so its 8 entries match the 1..8 range that playHappy cycles
	/// through; enemySprite is indexed the same way.
	/// </summary>
	public Material[] happyMatEn = new Material[8];
	public Sprite[] enemySprite = new Sprite[8];
	/// <summary>
	/// Digit sprites 0 to 9, indexed by the single digits that changeNum computes.
	/// </summary>
	public Sprite[] spriteImage = new Sprite[10];

	//-----Voice setting -----
	public AudioClip[] abcSe = new AudioClip[8];

	//-----Loc----
	public Sprite locRight;
	public Sprite locWrong;


	//-----Game Control-----
	private int thiscNum = 0;
	private int thiswNum = 0;
	/// <summary>
	/// Totals read from PlayerPrefs once in Start; GetInt returns 0 when a key has never been
	/// written.
	/// </summary>
	private int saveCn;
	private int saveWn;
	/// <summary>
	/// True until the first correctAns call, which comes from Start; that call skips scoring and
	/// the happy effect.
	/// </summary>
	private bool init = true;
	/// <summary>
	/// Gates all tap handling in Update; nextQ, text_hit taps and wrong answers set it to true, and
	/// any raycast hit sets it to false.
	/// </summary>
	private bool enableClick = false;
	/// <summary>
	/// Set by correctAns to ramp bgSpeed between bgSpeedMin and bgSpeedMax in Update; each ramp
	/// clears its own flag when it reaches the end value.
	/// </summary>
	private bool speedUp = false;
	private bool speedDown = false;
	private float bgSpeedMax = 4.0f;
	private float bgSpeedMin = 0.5f;
	/// <summary>
	/// Multiplies every per-frame motion in Update: wheel spin, truck bob, texture scroll, mountain
	/// and tunnel movement.
	/// </summary>
	private float bgSpeed = 0.5f;
	/// <summary>
	/// Next stage for changeStageDesign, cycled 1..5 to match the bgS1..bgS5 roots and the 5
	/// ground/sky materials.
	/// </summary>
	private int bgStageNum = 1;
	private int enemyCharaNum = 1;
	private int totalStageNum = 1;
	/// <summary>
	/// Index 0..25 of the target letter into alphabet and abcVoice; answerQ holds three such
	/// indices, and exactly one of them equals alphabetQ.
	/// </summary>
	public int alphabetQ;
	public 	  int[] answerQ = new int[3];


	//-----for lerp function
	private float lerpTime = 0.2f;
	private float currentLerpTime;


	//-----for swipe
	private Touch touch;
	private bool supportsMultiTouch;

	// ------------Main------------


	public IEnumerator Start () {
		// Sorting orders stack the celebration particles: player above enemy, and enemy above the
		// two others.
		GameObject.Find("h_player").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 10;
		GameObject.Find("h_enemy").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 9;
		GameObject.Find("h_nigi1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 8;
		GameObject.Find("h_nigi2").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 7;

		// Puts the tunnel at x = -9 at startup; checkAnswer moves it to x = 17 on each correct
		// answer, and Update slides it left from there.
		Vector3 bgPos = aniBGtunnel.transform.localPosition;
		float fixed_bgtunnel_position = -9.0f;
		bgPos.x = fixed_bgtunnel_position;
		aniBGtunnel.transform.localPosition = bgPos;

		supportsMultiTouch = Input.multiTouchEnabled;

		saveCn = PlayerPrefs.GetInt("cNum");
		saveWn = PlayerPrefs.GetInt("wNum");

		localize();

		// The integer Random.Range excludes its upper bound, so this picks one of BGM_1 to BGM_5.
		int bgNum = Random.Range(1,6);
		GameObject bgObj = GameObject.Find("BGM_"+bgNum);
		bgObj.GetComponent<AudioSource>().Play();

		createInitBG();

		// The one-second wait lets the title animate before the first correctAns, which starts
		// stage 1 and the first question.
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("title_bg").GetComponent<Animator>().SetTrigger("swipe");
		StartCoroutine(correctAns());


	}

	void localize(){
		// Any system language other than Japanese swaps the correct/wrong label sprites for
		// locRight/locWrong.
		if(Application.systemLanguage != SystemLanguage.Japanese){
			GameObject.Find("k_correct_j").GetComponent<SpriteRenderer>().sprite = locRight;
			GameObject.Find("k_wrong_j").GetComponent<SpriteRenderer>().sprite = locWrong;
		}
	}



	//--------------- createInitBG ---------------

	void createInitBG(){

		// Fills each of the five stage roots with scattered copies of four template objects, using
		// two layers of mountains and two of clouds at different depths and heights.
		for (int i=1; i < 6; i++){
			bgRepeat(GameObject.Find("bg_mountain_0"), GameObject.Find("bgS"+i), 100, aniBGmountainSprite, false, i, 0 ,0 );
			bgRepeat(GameObject.Find("bg_mountain_b"), GameObject.Find("bgS"+i), 100, aniBGmountainSprite, false, i, 10 ,0.2f);
			bgRepeat(GameObject.Find("bg_1_cloud1"),   GameObject.Find("bgS"+i), 100, aniBGcloudSprite, true ,    i, -10,0);
			bgRepeat(GameObject.Find("bg_1_cloudb"),   GameObject.Find("bgS"+i), 100, aniBGcloudSprite, true,     i, 35,2.7f);

		}


		// Lifts stage roots 2 to 5 to y = 100 and leaves bgS1 where it is; changeStageDesign later
		// shows a stage by setting its y to 0.
		float bg2yPos=100;
		GameObject.Find("bgS2").transform.localPosition
		= new Vector3(GameObject.Find("bgS2").transform.localPosition.x,bg2yPos,GameObject.Find("bgS2").transform.localPosition.z);

		float bg3yPos=100;
		GameObject.Find("bgS3").transform.localPosition
		= new Vector3(GameObject.Find("bgS3").transform.localPosition.x,bg3yPos,GameObject.Find("bgS3").transform.localPosition.z);


		float bg4yPos=100;
		GameObject.Find("bgS4").transform.localPosition
		= new Vector3(GameObject.Find("bgS4").transform.localPosition.x,bg4yPos,GameObject.Find("bgS4").transform.localPosition.z);

		float bg5yPos=100;
		GameObject.Find("bgS5").transform.localPosition
		= new Vector3(GameObject.Find("bgS5").transform.localPosition.x,bg5yPos,GameObject.Find("bgS5").transform.localPosition.z);


	}

	//---------------- Update --------------
	public void Update () {

	//------------mouse------

	if(enableClick){
	// With multi-touch supported, every touch that begins this frame calls tapAction, and touch is
	// set first so tapAction uses that touch's position; the mouse is read only when multi-touch
	// is not supported.
	if(supportsMultiTouch){
		int touchCount = Input.touchCount;
		if(touchCount > 0){
			for (int i = 0; i < touchCount; i++) {
				touch = Input.GetTouch(i);

					if (touch.phase == TouchPhase.Began) tapAction();

				}
			}

		}else{

			if (Input.GetMouseButtonDown(0)) tapAction();
		}
	}

		// On Android, Home, Escape or Menu loads the "title" scene, and the return skips the rest
		// of this frame's animation.
		if(Application.platform == RuntimePlatform.Android){
			if (Input.GetKey(KeyCode.Home) ||
				Input.GetKey(KeyCode.Escape) ||
				Input.GetKey(KeyCode.Menu)) {
				Application.LoadLevel ("title");
				return;
			}
		}


		//------background-----

		wheel1.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);
		wheel2.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);
		wheel3.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);
		wheel4.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);

	// The truck bobs between y = -0.08 and +0.08, and its sine frequency rises with bgSpeed so it
	// shakes faster when moving faster.
	float t =Mathf.Sin(Time.time * 30 * bgSpeed ) * 0.08f;
	truckBase.transform.localPosition = new Vector3(
		truckBase.transform.localPosition.x,
		t ,
		truckBase.transform.localPosition.z);

		eWheel1.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);
		eWheel2.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);
		eWheel3.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);
		eWheel4.transform.Rotate(Vector3.back * Time.deltaTime *  600f * bgSpeed);

		// Scrolling the texture offsets instead of moving objects gives parallax: the ground moves
		// 14 times faster than the sky (1.4 against 0.1).
		Vector2 offsetFloor = new Vector2(Time.deltaTime *  bgSpeed*1.4f, 0);
		Vector2 offsetCloud = new Vector2(Time.deltaTime *  bgSpeed*0.1f, 0);
  	aniBGsky.GetComponent<Renderer>().material.mainTextureOffset =
			aniBGsky.GetComponent<Renderer>().material.mainTextureOffset + offsetCloud;
		aniBGground.GetComponent<Renderer>().material.mainTextureOffset =
			aniBGground.GetComponent<Renderer>().material.mainTextureOffset + offsetFloor;

	  float moveBGmnt = aniBGmountain.transform.localPosition.x;
	  // The mountain strip moves left at 40·bgSpeed units per second; at 0.5 that is 20/s.
	  float resulBGmnt = moveBGmnt + -40*Time.deltaTime*bgSpeed;
	aniBGmountain.transform.localPosition = new Vector3(
			resulBGmnt,
			aniBGmountain.transform.localPosition.y,
			aniBGmountain.transform.localPosition.z);

	// Wraps the strip back to x = 150 once it passes -5800. That is a 5950-unit cycle, about 297 s
	// at minimum speed or about 37 s at maximum.
	if(aniBGmountain.transform.localPosition.x < -5800){
		aniBGmountain.transform.localPosition = new Vector3(
				150,
				aniBGmountain.transform.localPosition.y,
				aniBGmountain.transform.localPosition.z);
	}

				 float moveBGtunnel = aniBGtunnel.transform.localPosition.x;
				 float resulBGtunnel = moveBGtunnel + Time.deltaTime*bgSpeed*-10;
				aniBGtunnel.transform.localPosition = new Vector3(
								resulBGtunnel,
								aniBGtunnel.transform.localPosition.y,
								aniBGtunnel.transform.localPosition.z);


								// Both ramps share currentLerpTime, clamped to lerpTime. For
								// example, 0.1 s into a speed-up gives percentComplete 0.5 and
								// bgSpeed = 0.5 + 3.5·0.5 = 2.25.
								float percentComplete = 0;
								if(speedUp){

									currentLerpTime += Time.deltaTime;
									if (currentLerpTime > lerpTime) {
									    currentLerpTime = lerpTime;
								}

							  percentComplete = currentLerpTime / lerpTime;
								 bgSpeed = Mathf.Lerp(bgSpeedMin,bgSpeedMax,percentComplete);
									// The ramp stops once bgSpeed is within 0.1 of its end value,
									// which for a speed-up is when percentComplete passes about
									// 0.971.
									if(bgSpeed > bgSpeedMax - 0.1f){
										bgSpeed = bgSpeedMax;
										speedUp = false;
									}
								}
								// The speed-down ramp, set by correctAns 0.7 s after nextQ starts,
								// brings bgSpeed back to bgSpeedMin.
								if(speedDown){

									currentLerpTime += Time.deltaTime;
									if (currentLerpTime > lerpTime) {
									    currentLerpTime = lerpTime;
								}

							  percentComplete = currentLerpTime / lerpTime;
								 bgSpeed = Mathf.Lerp(bgSpeedMax,bgSpeedMin,percentComplete);

									if(bgSpeed < bgSpeedMin + 0.1f){
										bgSpeed = bgSpeedMin;
										speedDown = false;
									}
								}
}











//--------------- tapAction --------------
	public void tapAction(){
		//click event
		Vector3 tapPoint	= new Vector3(0,0,0);
		GameObject hitTarget= null;
				        RaycastHit hit= new RaycastHit();
				        Vector3 screenPoint = Input.mousePosition;
				        // tapAction itself reads Input.mousePosition, but on multi-touch devices
				        // the touch that Update stored replaces it.
				        if(supportsMultiTouch) screenPoint = touch.position;
				        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
				        //object what you clicked
				            if (Physics.Raycast(ray, out hit)){
					                //getpoint
												enableClick = false;
					                // Clicks stay off after any hit; only text_hit turns them back
					                // on here, and the answer branches leave that to checkAnswer
					                // or nextQ.
					                tapPoint = hit.point;
					                //check
					               hitTarget =hit.transform.gameObject;

												 string hitLetter = hitTarget.name;

												 // The collider name chooses the slot: A1_col, A2_col
												 // and A3_col map to answerQ indices 0, 1 and 2.
												 if(hitLetter == "A1_col"){
													 StartCoroutine(checkAnswer("A1",0));
												 }else if(hitLetter == "A2_col"){
													 StartCoroutine(checkAnswer("A2",1));
												 }else if(hitLetter == "A3_col"){
													 StartCoroutine(checkAnswer("A3",2));

												 }else if(hitLetter == "text_hit"){
													 // Tapping the question replays the target letter's
													 // voice and its show animation without counting as
													 // an answer.
													 playSE(abcVoice[alphabetQ],1.0f);
													 GameObject.Find("text_Question").GetComponent<Animator>().SetTrigger("show");
													 enableClick = true;
												 }

				                  }
	}


		//-------------playHappy -------------
	public IEnumerator playHappy(){

		 // The particle material uses the current character, then enemyCharaNum advances, wrapping
		 // 8 to 1, so the still sprite shows the next character. For example, at 8 the material is
		 // happyMatEn[7] and the sprite becomes enemySprite[0].
		 GameObject.Find("h_enemy").GetComponent<ParticleSystem>().GetComponent<Renderer>().material = happyMatEn[enemyCharaNum-1];
		 enemyCharaNum += 1;
		if(enemyCharaNum > 8) enemyCharaNum = 1;
	 GameObject.Find("enemy_1_still").GetComponent<SpriteRenderer>().sprite = enemySprite[enemyCharaNum-1];

		// Updates both score displays from the session counts; correctAns has already increased
		// thiscNum before this coroutine starts.
		setNumber();
		playSE(abcSe[6],1.0f);
		GameObject.Find("h_player").GetComponent<ParticleSystem>().GetComponent<ParticleSystem>().Play();
		GameObject.Find("h_enemy").GetComponent<ParticleSystem>().GetComponent<ParticleSystem>().Play();
		GameObject.Find("h_nigi1").GetComponent<ParticleSystem>().GetComponent<ParticleSystem>().Play();
		GameObject.Find("h_nigi2").GetComponent<ParticleSystem>().GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.2f);

		GameObject.Find("kanban_root").GetComponent<Animator>().SetTrigger("jump");
	}

	//-------------checkAnswer --------
	public IEnumerator checkAnswer(string name,int matoNum){

			// The tapped letter's voice always plays first, followed by the correct or wrong
			// sound.
			playSE(abcVoice[answerQ[matoNum]],1);

		if(answerQ[matoNum] == alphabetQ){

			playSE(abcSe[1],1.0f);
			GameObject.Find("A"+ (matoNum+1)+"_col").GetComponent<Animator>().SetTrigger("jump");
			GameObject.Find("enemy_1_still").GetComponent<Animator>().SetTrigger("jump");
			// On a correct answer the tunnel jumps to x = 17, then correctAns advances the stage
			// and starts the next question.
			Vector3 bgPos = aniBGtunnel.transform.localPosition;
			float fixed_bgtunnel_position = 17.0f;
			bgPos.x = fixed_bgtunnel_position;
			aniBGtunnel.transform.localPosition = bgPos;
			GameObject.Find("Q_text_animation").GetComponent<Animator>().SetTrigger("out");
			StartCoroutine(correctAns());
		}else{
			// A wrong answer raises the session count and writes the running total to PlayerPrefs.
			// The one-second wait lets the shake animations play before taps are accepted again.
			thiswNum += 1;
			playSE(abcSe[5],1.0f);
			PlayerPrefs.SetInt("wNum",saveWn+thiswNum);

			GameObject.Find("Camera_animate").GetComponent<Animator>().SetTrigger("wrong");
			GameObject.Find("alpha").GetComponent<Animator>().SetTrigger("wrong");
			GameObject.Find("A"+ (matoNum+1)+"_col").GetComponent<Animator>().SetTrigger("shake");

			yield return new WaitForSeconds(1);
			enableClick = true;
		}

	}

	//-------------correctAns --------
	public IEnumerator correctAns(){
		currentLerpTime = 0;
		speedUp = true;

		// The first call, from Start, only clears init, so no score or effect happens before the
		// first question exists.
		if(init){init = false;}else{
		 thiscNum += 1;
			// Stores saved total plus session count, so repeated writes overwrite rather than
			// double-count.
			PlayerPrefs.SetInt("cNum",saveCn+thiscNum);
		 GameObject.Find("alpha").GetComponent<Animator>().SetTrigger("jump");
		 yield return new WaitForSeconds(0.5f);
		StartCoroutine(playHappy());
	 }
	 yield return new WaitForSeconds(1.5f);
		playSE(abcSe[4],1.0f);
		// Shows the stage in bgStageNum, then advances it with wrap 5 to 1, so stages run 1, 2, 3,
		// 4, 5, 1 and so on.
		changeStageDesign(bgStageNum);
		bgStageNum += 1;
		if(bgStageNum > 5) bgStageNum = 1;

		yield return new WaitForSeconds(0);
		StartCoroutine(nextQ());
		// The speed-down starts 0.7 s after nextQ begins, while its staggered animations are still
		// running.
		yield return new WaitForSeconds(0.7f);
		currentLerpTime = 0;
		speedDown = true;
	}

	// ---------Question Begin -------------

	public IEnumerator nextQ(){
		totalStageNum += 1;
		alphabetQ = alphabetList();
		answerQ = answerList(alphabetQ);
//一致してたらやり直し
	 bool checkAnsw = checkWord(answerQ[0],answerQ[1],answerQ[2]);
		while (checkAnsw){
			answerQ = answerList(alphabetQ);
			checkAnsw = checkWord(answerQ[0],answerQ[1],answerQ[2]);

		}

// Moves A_root back to x = 0 before new letter sprites are assigned.
GameObject.Find("A_root").transform.localPosition = new Vector3(
	0,
	GameObject.Find("A_root").transform.localPosition.y,
	GameObject.Find("A_root").transform.localPosition.z);

		GameObject.Find("A_1").GetComponent<SpriteRenderer>().sprite = alphabet[answerQ[0]];
		GameObject.Find("A_2").GetComponent<SpriteRenderer>().sprite = alphabet[answerQ[1]];
		GameObject.Find("A_3").GetComponent<SpriteRenderer>().sprite = alphabet[answerQ[2]];
		GameObject.Find("text_Question").GetComponent<SpriteRenderer>().sprite = alphabet[alphabetQ];

		// A collider whose y is above -1 is treated as shown and gets "hide"; after the delays,
		// those with y below 0 get "normal".
		if(GameObject.Find("A1_col").transform.localPosition.y > -1){GameObject.Find("A1_col").GetComponent<Animator>().SetTrigger("hide");}
		if(GameObject.Find("A2_col").transform.localPosition.y > -1){GameObject.Find("A2_col").GetComponent<Animator>().SetTrigger("hide");}
		if(GameObject.Find("A3_col").transform.localPosition.y > -1){GameObject.Find("A3_col").GetComponent<Animator>().SetTrigger("hide");}



		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Q_text_animation").GetComponent<Animator>().SetTrigger("in");
		yield return new WaitForSeconds(0.6f);

		// Choices reappear in order A3, A2, A1, 0.1 s apart, then the question shows and its voice
		// plays; only after that are clicks enabled.
		if(GameObject.Find("A3_col").transform.localPosition.y < 0){
			GameObject.Find("A3_col").GetComponent<Animator>().SetTrigger("normal");
			}
		yield return new WaitForSeconds(0.1f);
		if(GameObject.Find("A2_col").transform.localPosition.y < 0){
			GameObject.Find("A2_col").GetComponent<Animator>().SetTrigger("normal");
			}
		yield return new WaitForSeconds(0.1f);
		if(GameObject.Find("A1_col").transform.localPosition.y < 0){
			GameObject.Find("A1_col").GetComponent<Animator>().SetTrigger("normal");
			}
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("text_Question").GetComponent<Animator>().SetTrigger("show");

		playSE(abcVoice[alphabetQ],1);

		yield return new WaitForSeconds(0.2f);
			enableClick = true;
	}


	public int alphabetList(){
		// Integer Random.Range excludes 26, so this returns 0 to 25.
		int chA=Random.Range(0,26);
		return chA;
	}

	public int[] answerList(int ans1){
		int ans2 = 0;
			int ans3 =0;

		bool check = true;
		// Rejection sampling: ans2 is redrawn until it differs from ans1, and ans3 until it
		// differs from both, so all three choices are distinct.
		while (check){
			int randomN=Random.Range(0,26);
			if(randomN != ans1){
				ans2 = randomN;
				check = false;
			}
		}

		bool check2 = true;
		while (check2){
			int randomN=Random.Range(0,26);
			if(randomN != ans1 && randomN != ans2){
				ans3 = randomN;
				check2 = false;
			}
		}

		int[] ansArray = new int[3];
		// Picks one of the six orders of the three values (cases 0 to 5), so the target can appear
		// in any slot.
		int randomLoc = Random.Range(0,6);
		switch (randomLoc){
			case 0:
				ansArray[0] = ans1;
				ansArray[1] = ans2;
				ansArray[2] = ans3;
				break;
			case 1:
				ansArray[0] = ans1;
				ansArray[1] = ans3;
				ansArray[2] = ans2;
				break;
			case 2:
				ansArray[0] = ans2;
				ansArray[1] = ans1;
				ansArray[2] = ans3;
				break;
			case 3:
				ansArray[0] = ans2;
				ansArray[1] = ans3;
				ansArray[2] = ans1;
				break;
			case 4:
				ansArray[0] = ans3;
				ansArray[1] = ans1;
				ansArray[2] = ans2;
				break;
			case 5:
				ansArray[0] = ans3;
				ansArray[1] = ans2;
				ansArray[2] = ans1;
				break;
		}

		return ansArray;
	}



	//------------------ BG Control ---------------


	public void changeStageDesign(int stageNo){

		// Hides the previous stage's root by lifting it to y = 100; for stage 1 the previous stage
		// is 5. The test reads bgStageNum, which matches stageNo because correctAns passes
		// bgStageNum.
		if(bgStageNum == 1){
				float bg5yPos=100;
				GameObject.Find("bgS5").transform.localPosition
				= new Vector3(GameObject.Find("bgS5").transform.localPosition.x,bg5yPos,GameObject.Find("bgS5").transform.localPosition.z);

		}else{
			float bgyPos=100;
			GameObject.Find("bgS"+(stageNo-1)).transform.localPosition
			= new Vector3(GameObject.Find("bgS"+(stageNo-1)).transform.localPosition.x,bgyPos,GameObject.Find("bgS"+(stageNo-1)).transform.localPosition.z);
		}

		float bgyPosr=0;
		GameObject.Find("bgS"+stageNo).transform.localPosition
		= new Vector3(GameObject.Find("bgS"+stageNo).transform.localPosition.x,bgyPosr,GameObject.Find("bgS"+stageNo).transform.localPosition.z);


		// Stage 1 to 5 maps to material index 0 to 4.
		aniBGground.GetComponent<Renderer>().material = aniBGgroundMat[stageNo-1];
		aniBGsky.GetComponent<Renderer>().material = aniBGskyMat[stageNo-1];
	}

	public void bgRepeat(GameObject bgObj,GameObject rootObj,int repeatNo,Sprite[] aniSprite,bool yMove,int stageNum,float zpos,float ypos){
		float xpos = 0;
		float ypo = 0;
		float scsiz = 0;
		// The loop starts at 1, so it makes repeatNo - 1 clones, which is 99 for the 100 passed by
		// createInitBG.
		for (int i = 1; i < repeatNo; i++) {
			GameObject _clone = null;
			_clone = Instantiate(bgObj, this.transform.position,this.transform.rotation);
			_clone.transform.parent = rootObj.transform;
			// x grows by 2 to 12 per clone, so the clones spread across the root with random gaps.
			xpos = xpos + Random.Range(2.0f,12.0f);
			if(yMove){
				ypo = ypos + Random.Range(0.0f,2.0f);
			}else{
				ypo = ypos;
			}
			scsiz =  Random.Range(0.6f,1.0f);
		_clone.transform.localPosition = new Vector3(xpos,ypo,zpos);
		_clone.transform.localScale = new Vector3(scsiz,scsiz,1);
		_clone.name = "bg_mountain_" + i;
		SpriteRenderer _spRen = (SpriteRenderer)_clone.GetComponent(typeof(SpriteRenderer));
			// Picks a sprite from this stage's slice; for example, stage 2 uses indices 3 to 5
			// because the upper bound 6 is excluded.
			_spRen.sprite = aniSprite[Random.Range((stageNum-1)*3,stageNum*3)];
		}

	}

	public bool checkWord(int a1,int a2,int a3){

		// Returns true only when the three indices match one of the listed orders exactly; nextQ
		// then redraws the choices.
		bool retJob = false;

		if(a1 == 3 && a2 == 8 && a3 == 4){retJob = true;}
		if(a1 == 5 && a2 == 20 && a3 == 10){retJob = true;}
		if(a1 == 5 && a2 == 20 && a3 == 2){retJob = true;}
		if(a1 == 18 && a2 == 4 && a3 == 23){retJob = true;}
		if(a1 == 18 && a2 == 21 && a3 == 10){retJob = true;}
		if(a1 == 11 && a2 == 8 && a3 == 10){retJob = true;}
		if(a1 == 3 && a2 == 8 && a3 == 10){retJob = true;}
		if(a1 == 1 && a2 == 20 && a3 == 12){retJob = true;}
		if(a1 == 5 && a2 == 0 && a3 == 6){retJob = true;}
		if(a1 == 2 && a2 == 20 && a3 == 11){retJob = true;}
		if(a1 == 22 && a2 == 19 && a3 == 5){retJob = true;}
		if(a1 == 15 && a2 == 20 && a3 == 18){retJob = true;}
		if(a1 == 9 && a2 == 4 && a3 == 22){retJob = true;}



		return retJob;
	}


	//------------Score------------

	public void setNumber(){

		changeNum("c",thiscNum);
		changeNum("w",thiswNum);

}

	public void changeNum(string objn,int score){

		// Caps the score at three digits. For example, 47 gives scoreA = 7, scoreB = (47 - 7)/10 =
		// 4 and scoreC = (47 - 4)/100 = 0.
		if(score > 999)score = 999;
	  int scoreA,scoreB,scoreC;
		SpriteRenderer spRen;

		scoreA = score %10;
		scoreB = ((score %100) - scoreA)/ 10;
		scoreC = ((score %1000) - scoreB)  / 100;

		// Looks up the digit sprites by name prefix, for example c_100, c_10 and c_1 for the
		// correct count.
		spRen = (SpriteRenderer)GameObject.Find(objn+"_100").GetComponent(typeof(SpriteRenderer));
		spRen.sprite = spriteImage[scoreC];
		spRen =(SpriteRenderer)GameObject.Find(objn+"_10").GetComponent(typeof(SpriteRenderer));
		spRen.sprite = spriteImage[scoreB];
		spRen =(SpriteRenderer)GameObject.Find(objn+"_1").GetComponent(typeof(SpriteRenderer));
		spRen.sprite = spriteImage[scoreA];
	}

//----------------sound------------

	public void playSE(AudioClip soundClip,float volume){
		// Plays the clip at the main camera's position with the given volume.
		AudioSource.PlayClipAtPoint(soundClip, Camera.main.transform.position,volume);
	}



}

/*
 * Runs a three-choice letter quiz in which the player taps the letter they heard, over a scrolling
 * background whose speed is eased between a slow and a fast value. Start loads the saved correct
 * and wrong totals and launches correctAns, which builds the background for the current stage and
 * then calls nextQ to pick and show a question. Update scrolls the scenery and passes taps to
 * tapAction, which raycasts into the scene and starts checkAnswer for the tapped choice. A correct
 * answer loops back into correctAns, while a wrong answer only shakes the scene and re-enables
 * tapping. The enableClick flag gates input between these coroutines, and the shared
 * currentLerpTime drives both speed ramps.
 */
using System;

[Serializable]
public class scriptMain_bu : UnityEngine.MonoBehaviour
{
    //　公開するパラメータ
    public UnityEngine.Sprite[] alphabet = new UnityEngine.Sprite[26];

    /// <summary>
    /// Indexed in step with alphabet, so a given number shows the same letter and plays its voice.
    /// </summary>
    public UnityEngine.AudioClip[] abcVoice = new UnityEngine.AudioClip[26];

    public UnityEngine.GameObject aniBGground;

    public UnityEngine.GameObject aniBGsky;

    public UnityEngine.GameObject aniBGmountain;

    public UnityEngine.GameObject aniBGtunnel;

    /// <summary>
    /// Read in groups of three per stage by bgRepeatM, so stages 1 to 5 use indices 0 to 14.
    /// </summary>
    public UnityEngine.Sprite[] aniBGmountainSprite = new UnityEngine.Sprite[15];

    public UnityEngine.Sprite[] aniBGcloudSprite = new UnityEngine.Sprite[15];

    /// <summary>
    /// One ground material per stage, picked with stageNo - 1.
    /// </summary>
    public UnityEngine.Material[] aniBGgroundMat = new UnityEngine.Material[5];

    public UnityEngine.GameObject wheel1;

    public UnityEngine.GameObject wheel2;

    public UnityEngine.GameObject wheel3;

    public UnityEngine.GameObject wheel4;

    public UnityEngine.GameObject truckBase;

    public UnityEngine.GameObject eWheel1;

    public UnityEngine.GameObject eWheel2;

    public UnityEngine.GameObject eWheel3;

    public UnityEngine.GameObject eWheel4;

    /// <summary>
    /// Cycled with enemyCharaNum in playHappy. Index 0 to 7 matches enemyCharaNum 1 to 8.
    /// </summary>
    public UnityEngine.Material[] happyMatEn = new UnityEngine.Material[8];

    public UnityEngine.Sprite[] enemySprite = new UnityEngine.Sprite[8];

    /// <summary>
    /// Digit sprites 0 to 9 that changeNum uses to draw each place of a score.
    /// </summary>
    public UnityEngine.Sprite[] spriteImage = new UnityEngine.Sprite[10];

    //　内部パラメータ
    private int thiscNum = 0;

    private int thiswNum = 0;

    /// <summary>
    /// Totals read from PlayerPrefs in Start. GetInt returns 0 for a key that was never written.
    /// </summary>
    private int saveCn = 0;

    private int saveWn = 0;

    /// <summary>
    /// True only until the first correctAns run, so the call from Start does not count as a correct
    /// answer.
    /// </summary>
    private bool init = true;

    /// <summary>
    /// Off while a check or a question transition is running. It is turned back on at the end of
    /// nextQ, after a wrong answer, or after a replay of the question voice.
    /// </summary>
    private bool enableClick = false;

    /// <summary>
    /// Only one of these ramps is started at a time by correctAns. Each ramp clears itself once
    /// bgSpeed reaches its end value.
    /// </summary>
    private bool speedUp = false;

    private bool speedDown = false;

    private float bgSpeedMax = 4f;

    private float bgSpeedMin = 0.5f;

    /// <summary>
    /// Multiplies every scroll, wheel spin and bob rate in Update. Starts at bgSpeedMin.
    /// </summary>
    private float bgSpeed = 0.5f;

    /// <summary>
    /// Next stage for changeStageDesign, cycling 1 to 5.
    /// </summary>
    private int bgStageNum = 1;

    /// <summary>
    /// Cycles 1 to 8. It picks the enemy's happy material and sprite.
    /// </summary>
    private int enemyCharaNum = 1;

    /// <summary>
    /// Seconds for a full speed ramp. currentLerpTime is clamped to this value and is shared by
    /// both ramps, so it must be reset to 0 before either ramp starts.
    /// </summary>
    private float lerpTime = 0.2f;

    private float currentLerpTime = 0.0f;

    /// <summary>
    /// The index of the question letter in alphabet and abcVoice.
    /// </summary>
    public int alphabetQ;

    /// <summary>
    /// The three choice letters. Position i is the choice shown on A_{i+1} and tested by the
    /// A{i+1}_col collider.
    /// </summary>
    public int[] answerQ = new int[3];

    public virtual void Start()
    {
        //　キャラクターの表示ソート設定
        UnityEngine.GameObject.Find("h_player").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.Renderer>().sortingOrder = 10;
        UnityEngine.GameObject.Find("h_enemy").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.Renderer>().sortingOrder = 9;
        UnityEngine.GameObject.Find("h_nigi1").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.Renderer>().sortingOrder = 8;
        UnityEngine.GameObject.Find("h_nigi2").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.Renderer>().sortingOrder = 7;

        //　トンネル初期化
        UnityEngine.Vector3 tunnelPos = this.aniBGtunnel.transform.localPosition;
        // Parks the tunnel at x = -9. From there Update drifts it left until a correct answer
        // moves it to x = 17.
        tunnelPos.x = -9f;
        this.aniBGtunnel.transform.localPosition = tunnelPos;

        //　タイトルアニメーション
        UnityEngine.GameObject.Find("title_bg").GetComponent<UnityEngine.Animator>().SetTrigger("swipe");

        //　累計カウント
        this.saveCn = UnityEngine.PlayerPrefs.GetInt("cNum");
        this.saveWn = UnityEngine.PlayerPrefs.GetInt("wNum");
        // The first pass skips scoring because init is true. It only builds stage 1 and asks the
        // first question.
        this.StartCoroutine(this.correctAns());
    }

    public virtual void Update()
    {
        //　タップ認識
        if (this.enableClick && UnityEngine.Input.GetMouseButtonDown(0))
        {
            this.tapAction();
        }

        //　背景パスの回転
        this.wheel1.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        this.wheel2.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        this.wheel3.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        this.wheel4.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        UnityEngine.Vector3 truckPos = this.truckBase.transform.localPosition;
        // Bobs the truck up and down by at most ±0.08. A faster bgSpeed gives a faster bob.
        truckPos.y = UnityEngine.Mathf.Sin(UnityEngine.Time.time * 30 * this.bgSpeed) * 0.08f;
        this.truckBase.transform.localPosition = truckPos;

        //　敵の足の動き
        this.eWheel1.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        this.eWheel2.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        this.eWheel3.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);
        this.eWheel4.transform.Rotate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * 600f * this.bgSpeed);

        //　地面の移動
        UnityEngine.Vector2 groundOffset = new UnityEngine.Vector2(UnityEngine.Time.deltaTime * this.bgSpeed * 1.4f, 0f);
        UnityEngine.Vector2 skyOffset = new UnityEngine.Vector2(UnityEngine.Time.deltaTime * this.bgSpeed * 0.1f, 0f);
        this.aniBGsky.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = this.aniBGsky.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset + skyOffset;
        this.aniBGground.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = this.aniBGground.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset + groundOffset;

        //　山の移動
        float bgM = this.aniBGmountain.transform.localPosition.x + -40 * UnityEngine.Time.deltaTime * this.bgSpeed;
        UnityEngine.Vector3 mountainPos = this.aniBGmountain.transform.localPosition;
        mountainPos.x = bgM;
        this.aniBGmountain.transform.localPosition = mountainPos;
        // Wraps the strip back to x = 150 once it passes -5800, so the instanced mountains keep
        // coming.
        if (this.aniBGmountain.transform.localPosition.x < -5800)
        {
            mountainPos = this.aniBGmountain.transform.localPosition;
            mountainPos.x = 150f;
            this.aniBGmountain.transform.localPosition = mountainPos;
        }

        //　トンネルの移動
        float bgTunnel = this.aniBGtunnel.transform.localPosition.x + UnityEngine.Time.deltaTime * this.bgSpeed * -10;
        UnityEngine.Vector3 tunnelPos = this.aniBGtunnel.transform.localPosition;
        tunnelPos.x = bgTunnel;
        this.aniBGtunnel.transform.localPosition = tunnelPos;

        //　アニメーションスピード可変
        float lerpValue;
        // Eases speed from min to max over lerpTime. For example, 0.1 s into the ramp gives
        // lerpValue 0.5 and bgSpeed 0.5 + 3.5 × 0.5 = 2.25.
        if (this.speedUp)
        {
            this.currentLerpTime += UnityEngine.Time.deltaTime;
            if (this.currentLerpTime > this.lerpTime)
            {
                this.currentLerpTime = this.lerpTime;
            }

            lerpValue = this.currentLerpTime / this.lerpTime;
            this.bgSpeed = UnityEngine.Mathf.Lerp(this.bgSpeedMin, this.bgSpeedMax, lerpValue);
            // Snaps to the end value once within 0.1 and clears the flag, so the ramp ends even if
            // the lerp never lands exactly on bgSpeedMax.
            if (this.bgSpeed > this.bgSpeedMax - 0.1f)
            {
                this.bgSpeed = this.bgSpeedMax;
                this.speedUp = false;
            }
        }

        // The mirror ramp from max back down to min. correctAns starts it about 0.7 s after nextQ
        // has started.
        if (this.speedDown)
        {
            this.currentLerpTime += UnityEngine.Time.deltaTime;
            if (this.currentLerpTime > this.lerpTime)
            {
                this.currentLerpTime = this.lerpTime;
            }

            lerpValue = this.currentLerpTime / this.lerpTime;
            this.bgSpeed = UnityEngine.Mathf.Lerp(this.bgSpeedMax, this.bgSpeedMin, lerpValue);
            if (this.bgSpeed < this.bgSpeedMin + 0.1f)
            {
                this.bgSpeed = this.bgSpeedMin;
                this.speedDown = false;
            }
        }
    }

    /// <summary>
    /// Maps a tap to one of the three answer colliders, or to the question text, by the name of the
    /// first collider the camera ray hits.
    /// </summary>
    public virtual void tapAction()
    {
        //　ヒット場所を取得
        UnityEngine.GameObject obj = null;
        UnityEngine.RaycastHit hit;
        UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
        if (UnityEngine.Physics.Raycast(ray, out hit))
        {
            // Any hit turns off further taps at once. Each branch below controls when taps come
            // back on.
            this.enableClick = false;
            obj = hit.transform.gameObject;
            string name = obj.name;

            //　各ヒット判定
            if (name == "A1_col")
            {
                // The number passed in is the index into answerQ, so A1 tests answerQ[0].
                this.StartCoroutine(this.checkAnswer("A1", 0));
            }
            else if (name == "A2_col")
            {
                this.StartCoroutine(this.checkAnswer("A2", 1));
            }
            else if (name == "A3_col")
            {
                this.StartCoroutine(this.checkAnswer("A3", 2));
            }
            else if (name == "text_hit")
            {
                // Tapping the question text replays the letter's voice and its show animation, and
                // turns taps back on right away.
                this.playSE(this.abcVoice[this.alphabetQ], 1.0f);
                UnityEngine.GameObject.Find("text_Question").GetComponent<UnityEngine.Animator>().SetTrigger("show");
                this.enableClick = true;
            }
        }
    }

    /// <summary>
    /// Celebrates a correct answer and moves to the next enemy character. The material uses the old
    /// enemyCharaNum and the sprite uses the new one. For example, at 8 the material index is 7,
    /// the number wraps to 1, and the sprite index is 0.
    /// </summary>
    public virtual System.Collections.IEnumerator playHappy()
    {
        UnityEngine.GameObject.Find("h_enemy").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.Renderer>().material = this.happyMatEn[this.enemyCharaNum - 1];
        this.enemyCharaNum += 1;
        if (this.enemyCharaNum > 8)
        {
            this.enemyCharaNum = 1;
        }

        UnityEngine.GameObject.Find("enemy_1_still").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.enemySprite[this.enemyCharaNum - 1];
        // Redraws both score counters from this session's counts.
        this.setNumber();

        UnityEngine.GameObject.Find("h_player").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.ParticleSystem>().Play();
        UnityEngine.GameObject.Find("h_enemy").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.ParticleSystem>().Play();
        UnityEngine.GameObject.Find("h_nigi1").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.ParticleSystem>().Play();
        UnityEngine.GameObject.Find("h_nigi2").GetComponent<UnityEngine.ParticleSystem>().GetComponent<UnityEngine.ParticleSystem>().Play();
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // The sign jumps 0.2 s after the particle bursts start.
        UnityEngine.GameObject.Find("kanban_root").GetComponent<UnityEngine.Animator>().SetTrigger("jump");
    }

    /// <summary>
    /// Plays the voice of the chosen letter and tests it against alphabetQ. A correct answer moves
    /// on through correctAns. A wrong answer adds to the miss count, shakes the scene, and
    /// re-enables tapping after one second.
    /// </summary>
    public virtual System.Collections.IEnumerator checkAnswer(string name, int matoNum)
    {
        //　音声再生
        this.playSE(this.abcVoice[this.answerQ[matoNum]], 1f);

        //　答え合わせ
        if (this.answerQ[matoNum] == this.alphabetQ)
        {
            UnityEngine.GameObject.Find("A" + (matoNum + 1) + "_col").GetComponent<UnityEngine.Animator>().SetTrigger("jump");
            UnityEngine.GameObject.Find("enemy_1_still").GetComponent<UnityEngine.Animator>().SetTrigger("jump");
            // Puts the tunnel back at x = 17 so it scrolls past again during the next speed-up.
            UnityEngine.Vector3 tunnelPos = this.aniBGtunnel.transform.localPosition;
            tunnelPos.x = 17f;
            this.aniBGtunnel.transform.localPosition = tunnelPos;
            UnityEngine.GameObject.Find("Q_text_animation").GetComponent<UnityEngine.Animator>().SetTrigger("out");
            this.StartCoroutine(this.correctAns());
        }
        else
        {
            //　間違えた時のカウント
            this.thiswNum += 1;
            // Saves the miss total right away, so it is kept even if the app exits mid-session.
            UnityEngine.PlayerPrefs.SetInt("wNum", this.saveWn + this.thiswNum);

            //　カメラShake
            UnityEngine.GameObject.Find("Camera_animate").GetComponent<UnityEngine.Animator>().SetTrigger("wrong");
            UnityEngine.GameObject.Find("alpha").GetComponent<UnityEngine.Animator>().SetTrigger("wrong");
            UnityEngine.GameObject.Find("A" + (matoNum + 1) + "_col").GetComponent<UnityEngine.Animator>().SetTrigger("shake");

            // Taps stay off for one second while the shake animations play.
            yield return new UnityEngine.WaitForSeconds(1f);
            this.enableClick = true;
        }
    }

    /// <summary>
    /// Moves from one question to the next. It speeds up, scores and celebrates (except on the
    /// first call), waits, swaps the stage scenery, starts nextQ, and then slows down. After a
    /// correct answer the delays add up to 0.5 + 1.5 + 0.7 s before the slow-down begins. On the
    /// first call they add up to 2.2 s.
    /// </summary>
    public virtual System.Collections.IEnumerator correctAns()
    {
        // Restarts the shared ramp timer so the speed-up begins from bgSpeedMin.
        this.currentLerpTime = 0f;
        this.speedUp = true;

        //　初回のみスキップ
        if (this.init)
        {
            this.init = false;
        }
        else
        {
            //　正解数のカウント
            this.thiscNum += 1;
            UnityEngine.PlayerPrefs.SetInt("cNum", this.saveCn + this.thiscNum);
            UnityEngine.GameObject.Find("alpha").GetComponent<UnityEngine.Animator>().SetTrigger("jump");
            // Lets the "alpha" jump play before the celebration starts.
            yield return new UnityEngine.WaitForSeconds(0.5f);

            //　喜びアニメーション
            this.StartCoroutine(this.playHappy());
        }

        yield return new UnityEngine.WaitForSeconds(1.5f);

        //　ステージの変更
        this.changeStageDesign(this.bgStageNum);
        this.bgStageNum += 1;
        if (this.bgStageNum > 5)
        {
            this.bgStageNum = 1;
        }

        //　次の問題へ
        yield return new UnityEngine.WaitForSeconds(0f);
        this.StartCoroutine(this.nextQ());

        //　スピード調整
        yield return new UnityEngine.WaitForSeconds(0.7f);
        // Clears the timer again so the slow-down ramp starts fresh from bgSpeedMax.
        this.currentLerpTime = 0f;
        this.speedDown = true;
    }

    /// <summary>
    /// Picks a new question and three choices, puts them on the sprites, hides any raised choices,
    /// raises them again from A3 down to A1, and then shows and voices the question before tapping
    /// is allowed.
    /// </summary>
    public virtual System.Collections.IEnumerator nextQ()
    {
        this.alphabetQ = this.alphabetList();
        this.answerQ = this.answerList(this.alphabetQ);

        //　選択肢を英単語のみで構成する場合に、ランダムで選ばれないような対策
        bool checkAnsw = this.checkWord(this.answerQ[0], this.answerQ[1], this.answerQ[2]);
        // Draws again as long as checkWord rejects the order of the three choices. The question
        // letter stays the same for every redraw.
        while (checkAnsw)
        {
            this.answerQ = this.answerList(this.alphabetQ);
            checkAnsw = this.checkWord(this.answerQ[0], this.answerQ[1], this.answerQ[2]);
        }

        // Resets the choice row to x = 0 before the new sprites appear.
        UnityEngine.Vector3 rootPos = UnityEngine.GameObject.Find("A_root").transform.localPosition;
        rootPos.x = 0f;
        UnityEngine.GameObject.Find("A_root").transform.localPosition = rootPos;
        UnityEngine.GameObject.Find("A_1").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.alphabet[this.answerQ[0]];
        UnityEngine.GameObject.Find("A_2").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.alphabet[this.answerQ[1]];
        UnityEngine.GameObject.Find("A_3").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.alphabet[this.answerQ[2]];
        UnityEngine.GameObject.Find("text_Question").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.alphabet[this.alphabetQ];

        // Only choices that are still above y = -1 get a hide trigger.
        if (UnityEngine.GameObject.Find("A1_col").transform.localPosition.y > -1)
        {
            UnityEngine.GameObject.Find("A1_col").GetComponent<UnityEngine.Animator>().SetTrigger("hide");
        }

        if (UnityEngine.GameObject.Find("A2_col").transform.localPosition.y > -1)
        {
            UnityEngine.GameObject.Find("A2_col").GetComponent<UnityEngine.Animator>().SetTrigger("hide");
        }

        if (UnityEngine.GameObject.Find("A3_col").transform.localPosition.y > -1)
        {
            UnityEngine.GameObject.Find("A3_col").GetComponent<UnityEngine.Animator>().SetTrigger("hide");
        }

        yield return new UnityEngine.WaitForSeconds(0.2f);

        UnityEngine.GameObject.Find("Q_text_animation").GetComponent<UnityEngine.Animator>().SetTrigger("in");

        yield return new UnityEngine.WaitForSeconds(0.6f);
        // Raises the choices one by one 0.1 s apart, A3 first, and only those sitting below y = 0.
        if (UnityEngine.GameObject.Find("A3_col").transform.localPosition.y < 0)
        {
            UnityEngine.GameObject.Find("A3_col").GetComponent<UnityEngine.Animator>().SetTrigger("normal");
        }

        yield return new UnityEngine.WaitForSeconds(0.1f);
        if (UnityEngine.GameObject.Find("A2_col").transform.localPosition.y < 0)
        {
            UnityEngine.GameObject.Find("A2_col").GetComponent<UnityEngine.Animator>().SetTrigger("normal");
        }

        yield return new UnityEngine.WaitForSeconds(0.1f);
        if (UnityEngine.GameObject.Find("A1_col").transform.localPosition.y < 0)
        {
            UnityEngine.GameObject.Find("A1_col").GetComponent<UnityEngine.Animator>().SetTrigger("normal");
        }

        yield return new UnityEngine.WaitForSeconds(0.2f);

        UnityEngine.GameObject.Find("text_Question").GetComponent<UnityEngine.Animator>().SetTrigger("show");
        this.playSE(this.abcVoice[this.alphabetQ], 1f);
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // Taps come back on only after the question voice has started, 1.4 s of waits after nextQ
        // begins.
        this.enableClick = true;
    }

    public virtual int alphabetList()
    {
        // The integer form of Random.Range excludes its upper bound, so the result is 0 to 25, a
        // valid index into alphabet.
        return UnityEngine.Random.Range(0, 26);
    }

    /// <summary>
    /// Returns the correct letter ans1 together with two other letters, in one of six orders. Each
    /// distractor loop draws until it gets an unused value. The second loop also avoids ans2, so
    /// all three values differ.
    /// </summary>
    public virtual int[] answerList(int ans1)
    {
        int ans2 = 0;
        int ans3 = 0;
        int ans;

        while (true)
        {
            ans = UnityEngine.Random.Range(0, 26);
            if (ans != ans1)
            {
                ans2 = ans;
                break;
            }
        }

        while (true)
        {
            ans = UnityEngine.Random.Range(0, 26);
            if (ans != ans1 && ans != ans2)
            {
                ans3 = ans;
                break;
            }
        }

        int[] returnNum = new int[3];
        // r from 0 to 5 picks one of the 3! = 6 orders. For example, r = 3 gives {ans2, ans3,
        // ans1}, which puts the correct answer on A3.
        int r = UnityEngine.Random.Range(0, 6);
        switch (r)
        {
            case 0:
                returnNum[0] = ans1;
                returnNum[1] = ans2;
                returnNum[2] = ans3;
                break;
            case 1:
                returnNum[0] = ans1;
                returnNum[1] = ans3;
                returnNum[2] = ans2;
                break;
            case 2:
                returnNum[0] = ans2;
                returnNum[1] = ans1;
                returnNum[2] = ans3;
                break;
            case 3:
                returnNum[0] = ans2;
                returnNum[1] = ans3;
                returnNum[2] = ans1;
                break;
            case 4:
                returnNum[0] = ans3;
                returnNum[1] = ans1;
                returnNum[2] = ans2;
                break;
            case 5:
                returnNum[0] = ans3;
                returnNum[1] = ans2;
                returnNum[2] = ans1;
                break;
        }

        return returnNum;
    }

    /// <summary>
    /// Rebuilds the mountain and cloud layers for stageNo (1 to 5). It destroys the old roots by
    /// name, creates four new roots under bg_mountain at fixed offsets and depths, fills each with
    /// random copies, and then moves the sky and sets the ground material.
    /// </summary>
    public virtual void changeStageDesign(int stageNo)
    {
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bg_M"));
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bg_Mb"));
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bg_cloud"));
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bg_cloudb"));
        UnityEngine.GameObject bgMountainRoot = new UnityEngine.GameObject("bg_M");
        bgMountainRoot.transform.parent = UnityEngine.GameObject.Find("bg_mountain").transform;
        bgMountainRoot.transform.localPosition = new UnityEngine.Vector3(-8.87f, 0f, 0f);
        bgMountainRoot.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        UnityEngine.GameObject bgMountainRootb = new UnityEngine.GameObject("bg_Mb");
        bgMountainRootb.transform.parent = UnityEngine.GameObject.Find("bg_mountain").transform;
        bgMountainRootb.transform.localPosition = new UnityEngine.Vector3(-2.1f, 0.2f, 10f);
        bgMountainRootb.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 1f);
        UnityEngine.GameObject bgCloudRoot = new UnityEngine.GameObject("bg_cloud");
        bgCloudRoot.transform.parent = UnityEngine.GameObject.Find("bg_mountain").transform;
        bgCloudRoot.transform.localPosition = new UnityEngine.Vector3(6.16f, 0f, -10f);
        bgCloudRoot.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        UnityEngine.GameObject bgCloudRootb = new UnityEngine.GameObject("bg_cloudb");
        bgCloudRootb.transform.parent = UnityEngine.GameObject.Find("bg_mountain").transform;
        bgCloudRootb.transform.localPosition = new UnityEngine.Vector3(9.65f, 2.7f, 35f);
        bgCloudRootb.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        this.bgRepeatM(UnityEngine.GameObject.Find("bg_mountain_0"), bgMountainRoot, 100, this.aniBGmountainSprite, false, stageNo);
        this.bgRepeatM(UnityEngine.GameObject.Find("bg_mountain_b"), bgMountainRootb, 100, this.aniBGmountainSprite, false, stageNo);
        this.bgRepeatM(UnityEngine.GameObject.Find("bg_1_cloud1"), bgCloudRoot, 100, this.aniBGcloudSprite, true, stageNo);
        this.bgRepeatM(UnityEngine.GameObject.Find("bg_1_cloudb"), bgCloudRootb, 100, this.aniBGcloudSprite, true, stageNo);
        UnityEngine.Vector3 skyPos = this.aniBGsky.transform.localPosition;
        // The sky moves up 50 per stage: stage 1 puts it at y = -60, and stage 5 at y = 140.
        skyPos.y = -110 + stageNo * 50;
        this.aniBGsky.transform.localPosition = skyPos;
        this.aniBGground.GetComponent<UnityEngine.Renderer>().material = this.aniBGgroundMat[stageNo - 1];
    }

    /// <summary>
    /// Places repeatNo - 1 clones of bgObj under rootObj, so 100 gives 99 copies. Each clone sits a
    /// random 2 to 12 units to the right of the one before, with a random scale from 0.6 to 1. Only
    /// when yMove is true does it also get a random height from 0 to 2.
    /// </summary>
    public virtual void bgRepeatM(UnityEngine.GameObject bgObj, UnityEngine.GameObject rootObj, int repeatNo, UnityEngine.Sprite[] aniSprite, bool yMove, int stageNum)
    {
        float horizontal = 0f;
        float vertical = 0f;
        float randomScale = 0f;
        for (int count = 1; count < repeatNo; count++)
        {
            UnityEngine.GameObject newObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(bgObj, this.transform.position, this.transform.rotation);
            newObject.transform.parent = rootObj.transform;
            horizontal += UnityEngine.Random.Range(2.0f, 12.0f);
            if (yMove)
            {
                vertical = UnityEngine.Random.Range(0f, 2.0f);
            }
            else
            {
                vertical = 0f;
            }

            randomScale = UnityEngine.Random.Range(0.6f, 1f);
            newObject.transform.localPosition = new UnityEngine.Vector3(horizontal, vertical, 0f);
            newObject.transform.localScale = new UnityEngine.Vector3(randomScale, randomScale, 1f);
            newObject.name = "bg_mountain_" + count;
            // Picks from the three sprites that belong to the stage, because the integer upper
            // bound is excluded. For example, stageNum 2 draws from indices 3, 4 and 5.
            newObject.GetComponent<UnityEngine.SpriteRenderer>().sprite = aniSprite[UnityEngine.Random.Range((stageNum - 1) * 3, stageNum * 3)];
        }
    }

    /// <summary>
    /// Returns true when the ordered triple (a1, a2, a3) matches one of the 13 listed combinations.
    /// Order matters, so the same three numbers in another order pass.
    /// </summary>
    public virtual bool checkWord(int a1, int a2, int a3)
    {
        bool judge = false;
        if (a1 == 3 && a2 == 8 && a3 == 4)
        {
            judge = true;
        }

        if (a1 == 5 && a2 == 20 && a3 == 10)
        {
            judge = true;
        }

        if (a1 == 5 && a2 == 20 && a3 == 2)
        {
            judge = true;
        }

        if (a1 == 18 && a2 == 4 && a3 == 23)
        {
            judge = true;
        }

        if (a1 == 18 && a2 == 21 && a3 == 10)
        {
            judge = true;
        }

        if (a1 == 11 && a2 == 8 && a3 == 10)
        {
            judge = true;
        }

        if (a1 == 3 && a2 == 8 && a3 == 10)
        {
            judge = true;
        }

        if (a1 == 1 && a2 == 20 && a3 == 12)
        {
            judge = true;
        }

        if (a1 == 5 && a2 == 0 && a3 == 6)
        {
            judge = true;
        }

        if (a1 == 2 && a2 == 20 && a3 == 11)
        {
            judge = true;
        }

        if (a1 == 22 && a2 == 19 && a3 == 5)
        {
            judge = true;
        }

        if (a1 == 15 && a2 == 20 && a3 == 18)
        {
            judge = true;
        }

        if (a1 == 9 && a2 == 4 && a3 == 22)
        {
            judge = true;
        }

        return judge;
    }

    public virtual void setNumber()
    {
        this.changeNum("c", this.thiscNum);
        this.changeNum("w", this.thiswNum);
    }

    /// <summary>
    /// Draws score as three digit sprites named objn + "_100", "_10" and "_1", capped at 999. The
    /// hundreds digit relies on integer division. For 123, num1 = 3, num2 = (23 - 3) / 10 = 2, and
    /// num3 = (123 - 2) / 100 = 1.
    /// </summary>
    public virtual void changeNum(string objn, int score)
    {
        if (score > 999)
        {
            score = 999;
        }

        int num1 = score % 10;
        int num2 = (score % 100 - num1) / 10;
        int num3 = (score % 1000 - num2) / 100;
        UnityEngine.GameObject.Find(objn + "_100").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.spriteImage[num3];
        UnityEngine.GameObject.Find(objn + "_10").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.spriteImage[num2];
        UnityEngine.GameObject.Find(objn + "_1").GetComponent<UnityEngine.SpriteRenderer>().sprite = this.spriteImage[num1];
    }

    public virtual void playSE(UnityEngine.AudioClip soundClip, float volume)
    {
        // PlayClipAtPoint plays the clip at the world origin on a temporary AudioSource, so calls
        // can overlap and no source needs to be kept.
        UnityEngine.AudioSource.PlayClipAtPoint(soundClip, new UnityEngine.Vector3(0f, 0f, 0f), volume);
    }
}

/*
 * Runs a player character from joystick input, action calls and trigger contacts, and keeps its
 * health, energy, food, damage and animation in step. Update clamps the stats, refreshes the bars,
 * calls Lose once when health hits zero and, during Play, runs stat decay, animation choice and
 * pickup handling, while FixedUpdate does turning, movement and energy. The action methods start
 * countdowns (eatf, XPf, attackf, attackfBack, attackfull) that AnimUpdate runs down; while eatf
 * or attackf is nonzero, movement and most actions are refused. The shared animstate is written by
 * actions, movement and death and read by AnimUpdate to pick a clip. Pickups come from the
 * PlayerTriggerCollider fields, which AnimalEvents reads and clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
	/// <summary>
	/// Backing field for Instance, which finds a scene instance or creates a new GameObject to hold
	/// one on first access.
	/// </summary>
	private static PlayerController _instance;
	/// <summary>
	/// Makes the death branch in Update call Lose only once; the respawn coroutine clears it.
	/// </summary>
	private bool oneDeath;
	public GameObject player;
	public GameObject textLoading;
	public float runSpeed;
	public float speedFocus;
	public float turnSpeed;
	public float attackSpeed;
	public Transform trForward;
	public Transform trCenter;
	public int scoresToNewLife;
	public bool isExtraction;
	public float speedTimer;
	public GameObject textDeath;
	public GameObject Extraction;
	public static PlayerController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<PlayerController>();
				if (_instance == null) {
					var go = new GameObject("PlayerController");
					_instance = go.AddComponent<PlayerController>();
				}
			}
			return _instance;
		}
	}

	public void	SoundPlay(string s)
	{
		// Finds the named scene object on every call and plays its AudioSource; an unmatched name
		// makes Find return null and this line throw.
		GameObject.Find(s).GetComponent<AudioSource>().Play();
	}

	public int  GetPLEVEL(){
		// gm is assigned in Awake, so this and SetPLEVEL need Awake to have run.
		return gm.playerInfo.PLEVEL;
	}

	public void SetPLEVEL(int x){
		gm.playerInfo.PLEVEL = x;
	}

	public int healthMax;
	public int healthCurrent;
	public int energyMax;
	public int energyCurrent;
	public int foodMax;
	public int foodCurrent;
	/// <summary>
	/// Last health value seen, so the health indicator flashes only when health falls while at or
	/// below 25%.
	/// </summary>
	private int hpCheck;
	public int Damage;
	public int defaultDamage;
	public float runSpeed_multiplier = 1f;
	public float dmg_multiplier = 1f;
    public Image barHealth;	
    public Image barEnergy;
    public Image barFood;
    public Image barFat;
	public int countAds;
	SP_upgradeMenu SP;

    public Text counterLEVEL;
    public float timeLeft = 20f;

	public PlayerTriggerCollider PTC;
	public PlayerTriggerCollider PTCBack;
	
	public GameObject btnFood;	
	public GameObject btnXP;
	public float LoadTime = 1f;	
	public bool isNonFood = true;

	public GameObject Dew;
	public GameObject Nektar;
	
	public Animation anim;	
	
	public int animstate;

    public Text TEXTMISS;
	Vector3 trforlocalscale;

	GameManager gm;
	float maxspeed;

	/// <summary>
	/// eattimer and XPtimer are starting values; eatf and XPf fall 16 per second and the attack
	/// countdowns 1 per second, all stopping at 0.
	/// </summary>
	float eattimer;
	float XPtimer;
	float eatf;
	float XPf;
	float attacktimer;
	float attackf;
	float attackfBack;
	float attackfull;
	/// <summary>
	/// Time gathered for the energy regeneration and drain steps in UpdateMovement.
	/// </summary>
	float tenergy;


	bool swimbool;

	float t;
	float trft;
	float oot;

    public Text TEXTINFO;

	float jumpf;
	public float jumptimer;
	public bool inair;
	public Transform trJump;
	public float jumpSpeed;
	public fadeStats inHp;
	public fadeStats ibEn;
	public fadeStats inFd;
	public fadeStats inWt;
	public GameObject[] animals;
	public Button btnHeal;
	public Button btnSwipe;
	public Button btnBeckAttack;
	public Transform stPos;
	public GBNHZshow lanridor;

  		 
  public int currentWofs;
  public int currentEat;
  public int currentLevel;
  public int currentHair;
  public int currentBear;
  public int currentColor;
  public int currentHorse;
  public int currentChild;
  public int currentFox;
  public int currentStag;

  public bool isNektar;
  public bool isDew;
  int txt;

  /// <summary>
  /// Costs 80 energy and restores half of healthMax, capped: with healthMax 100 and health 70, the
  /// sum of 120 is clamped to 100.
  /// </summary>
  public void SpellHeal(){
  	if(energyCurrent>=80){
  		healthCurrent+=healthMax/2;
  		energyCurrent-=80;
  		if(energyCurrent<0){energyCurrent = 0;}
  		if (healthCurrent>healthMax) {healthCurrent = healthMax;}
  	}
  }
  public void SpellBeckAttack(){

  	// Refused while eating or while either forward attack is running, or with under 25 energy.
  	if(eatf==0 & attackf==0 & attackfull==0 & energyCurrent>=25){

		SoundPlay("soundPlayerAttack");
  		energyCurrent-=25;
        if(energyCurrent<0){energyCurrent = 0;}
  		attackfBack = attacktimer;
          // attacktimer is 0.8 from Awake, so the hit lands at once: with Damage 10 and
          // dmg_multiplier 1.5 the target loses 30.
          if(attackfBack>0.2f )
          {
            if(PTCBack.coltag == "Animal"){
            	if(PTCBack.colobj!=null){
                PTCBack.colobj.GetComponent<BotController>().healthCurrent -= Damage*2 * dmg_multiplier; }
                // Sits outside the null check, so the punch sound plays whenever the tag is
                // Animal.
                SoundPlay("soundPunch");
            }
          }
  		animstate = 6;
  	}
  }

  public void SpellSwipe(){
  	// Unlike the back attack, this does not check attackfull.
  	if(energyCurrent>=45 & eatf==0 & attackf==0 ){

		SoundPlay("soundPlayerAttack");
  		energyCurrent-=45;
        if(energyCurrent<0){energyCurrent = 0;}
  		attackf = attacktimer;
          if(attackf>0.2f )
          {
            if(PTC.coltag == "Animal"){
            	if(PTC.colobj!=null){
                PTC.colobj.GetComponent<BotController>().healthCurrent -= Damage*2 * dmg_multiplier; }
                SoundPlay("soundPunch");
            }
          }
  		animstate = 4;
  		// Lunges the player forward at attackSpeed.
  		player.GetComponent<Rigidbody>().velocity = player.transform.forward*attackSpeed;
  	}
  }
  public void RotatePlayer(){
		// Sets the idle or turning state only when the stick's y is near zero; an x of magnitude
		// 0.6 or more selects the turning state 5.
		if (eatf==0 & attackf==0 & Mathf.Abs(gm.JoyPos.y)<0.1f) {
			if (Mathf.Abs(gm.JoyPos.x)<0.6f) {
				animstate=0; 
			}else {
				animstate=5; 
			}
		}
		// Turns by x × turnSpeed × 2 degrees per call; from FixedUpdate, x 0.5 with turnSpeed 2
		// turns 2 degrees per physics step.
		player.transform.Rotate (new Vector3(0,(gm.JoyPos.x) * turnSpeed*2,0));

  }
  Vector3 vel;

  bool isJump;

  public float timeLeftt;

  public string[] stayAnims;

  public void MovePlayer(){
    
	  if (eatf==0 & attackf==0 & attackfull==0) {
		vel = Vector3.zero;
		player.GetComponent<Rigidbody> ().useGravity = true;

		// Three bands: above 0.8 runs at 1.5× runSpeed, between 0 and 0.8 walks at runSpeed / 1.5,
		// below 0 backs off at a third; y exactly 0.8 or 0 leaves vel at zero. Run with runSpeed
		// 6, fixedDeltaTime 0.02, y 1 and speedFocus 1: 6 × 1.5 × 0.02 = 0.18 units per step.
		if (gm.JoyPos.y > 0.8f) {
			animstate = 1;
			vel +=	transform.forward*(runSpeed *3/2)*Time.fixedDeltaTime*gm.JoyPos.y *speedFocus;
		}else

		if (gm.JoyPos.y<0.8f & gm.JoyPos.y>0) {
			animstate=2;
			vel +=	transform.forward*runSpeed*Time.fixedDeltaTime*gm.JoyPos.y * speedFocus / 1.5f;
		}else

		if (gm.JoyPos.y<0) {
			animstate=5;
			vel +=	transform.forward*(runSpeed)*Time.fixedDeltaTime*gm.JoyPos.y / 3 *speedFocus;
		}	
			
		// Each full second of movement grants 5 XP.
		if(vel!=Vector3.zero){	XPforRun+=Time.deltaTime;	}
		if(XPforRun>1){
			XPforRun = 0;
			gm.playerInfo.XP+=5;
		}
		player.transform.Translate(vel);
	}
  }


  public void PlayerAttack(){

    if(eatf==0 & attackf==0 ){
		SoundPlay("soundPlayerAttack");
		// The cost is clamped at zero, so the basic attack stays usable below 10 energy.
		energyCurrent -=10;
        if(energyCurrent<0){energyCurrent = 0;}
        attackf = attacktimer;
          if(attackf>0.2f )
          {
            if(PTC.coltag == "Animal"){
            	if(PTC.colobj!=null){
                PTC.colobj.GetComponent<BotController>().healthCurrent -= Damage * dmg_multiplier; }
                SoundPlay("soundPunch");
            }
          }
        	animstate = 4;
        	player.GetComponent<Rigidbody>().velocity = player.transform.forward*attackSpeed;
    }
  }

  public void PlayerFullAttack(){

    // Gated by attackfull rather than attackf, and its hit needs attackfull above 0.5.
    if(eatf==0 & attackfull==0 ){
        SoundPlay("soundPlayerAttack");
		energyCurrent -=10;
        if(energyCurrent<0){energyCurrent = 0;}
        attackfull = attacktimer;
          if(attackfull>0.5f )
          {
            if(PTC.coltag == "Animal"){
            	if(PTC.colobj!=null){
                PTC.colobj.GetComponent<BotController>().healthCurrent -= 2*Damage * dmg_multiplier; }
                SoundPlay("soundPunch");
            }
          }
        	animstate = 20;
        	player.GetComponent<Rigidbody>().velocity = player.transform.forward*attackSpeed;
    }
  }
  /// <summary>
  /// Costs 5 health and doubles Damage for 5 seconds, after which Update restores defaultDamage.
  /// Repeat calls compound and restart the timer: Damage 10 becomes 20, then 40.
  /// </summary>
  public void PlayerAngry(){
    	if(healthCurrent>=10){   
            SoundPlay("soundAngry");
        	healthCurrent -=5;
        	Damage = Damage*2;
        	speedTimer = 5;
        }
  }
    public void PlayerFood(){
		// btnFood is shown by AnimalEvents only while a pickup is in the trigger. eatf starts at 2
		// and falls 16 per second, so it stays above the 0.2 that AnimalEvents needs for about
		// 0.11 s.
		if(btnFood.activeSelf & eatf==0 & attackf==0){
			animstate = 3;
			eatf = eattimer;
		}
    }

    public void PlayerXP(){
		if( btnXP.activeSelf & XPf==0 & attackf==0 & eatf==0){
			animstate = 3;
			XPf = XPtimer;
		}
    }

	void Start(){
		// Damage as set before play is the value that the boost from PlayerAngry reverts to.
		defaultDamage = Damage;
		timeLeftt = timeLeft;
	}
	bool ColliderCheck;
	bool EatfCheck;
	bool XPCheck;
	bool DestroyCheck;
	bool DestroyCheckXP;

	/// <summary>
	/// Eating applies food, health and energy gains of 10/10/3 for food, 15/15/6 for Nektar and
	/// 25/15/6 for Extraction, each with 20 XP. The XP path instead stores a reward flag and shows
	/// its marker for AddGold. Gains may exceed the maxima until Update clamps them.
	/// </summary>
	public void AnimalEvents(){

		if((PTC.coltag == "food" | PTC.coltag == "Nektar"| PTC.coltag == "Extraction") && PTC.colobj!=null){
                // isNonFood goes false when an XP pickup is taken and true again in AddGold, so
                // the XP button waits until the reward is cashed in.
                if (isNonFood) { btnXP.SetActive(true); }
				btnFood.SetActive(true);

				ColliderCheck = true;
				if(eatf>0.2f){EatfCheck = true;



				if(PTC.coltag == "food"){
					DestroyCheck = true;
                	currentEat++;
				foodCurrent+=10;
				healthCurrent += 10;
				energyCurrent += 3;
				gm.playerInfo.XP+=20;
					Destroy(PTC.colobj);
					SoundPlay("soundEat");
					eatf=0;
					// Clearing the tag keeps the later tag checks in this call from matching the
					// same consumed object.
					PTC.colobj = null;
					PTC.coltag = null;
				}
				if(PTC.coltag == "Nektar"){
					DestroyCheck = true;
                	currentEat++;
				foodCurrent+=15;
				healthCurrent += 15;
				energyCurrent += 6;
				gm.playerInfo.XP+=20;
					Destroy(PTC.colobj);
					SoundPlay("soundEat");
					eatf=0;
					PTC.colobj = null;
					PTC.coltag = null;
				}
				if(PTC.coltag == "Extraction"){
					DestroyCheck = true;
                	currentEat++;
				foodCurrent+=25;
				healthCurrent += 15;
				energyCurrent += 6;
				gm.playerInfo.XP+=20;
					Destroy(PTC.colobj);
					SoundPlay("soundEat");
					eatf=0;
					PTC.colobj = null;
					PTC.coltag = null;
				}

				}

				if(XPf>0.2f){XPCheck = true;
					// Cleared once the XP countdown passes 0.2, whether or not a tag matches.
					isNonFood = false;
				if(PTC.coltag == "food"){

					DestroyCheckXP = true;
					Destroy(PTC.colobj);
						isNonFood = false;
					isDew = true;
					Dew.SetActive(true);
					SoundPlay("soundEat");

					XPf =0;
					PTC.colobj = null;
					PTC.coltag = null;
				}
				if(PTC.coltag == "Nektar"){
					DestroyCheckXP = true;
                    Nektar.SetActive(true);

					isNonFood = false;
					isNektar = true;
					Destroy(PTC.colobj);
					SoundPlay("soundEat");
					XPf=0;
					PTC.colobj = null;
					PTC.coltag = null;
				}
				if(PTC.coltag == "Extraction"){
					DestroyCheckXP = true;
					Destroy(PTC.colobj);
						isNonFood = false;
					isExtraction = true;
					Extraction.SetActive(true);
					SoundPlay("soundEat");
					XPf=0;
					PTC.colobj = null;
					PTC.coltag = null;
				}

				btnFood.SetActive(false);
				btnXP.SetActive(false);
				PTC.GetComponent<BoxCollider> ().enabled = true;
				}
		}else{

			PTC.GetComponent<BoxCollider> ().enabled = true;
			btnFood.SetActive(false);
			btnXP.SetActive(false);
		}

	}

	/// <summary>
	/// A running attack countdown forces animstate to 4, or to 6 for the back attack, every frame;
	/// the back-attack check comes second and wins.
	/// </summary>
	public void AnimUpdate(){

		eatf-=Time.deltaTime*16;
		if(eatf<0){eatf = 0;}XPf-=Time.deltaTime*16;
		if(XPf<0){XPf = 0;}

		attackf -= Time.deltaTime;
		if(attackf<0){attackf = 0;}else{animstate = 4;}
		attackfBack -= Time.deltaTime;
		if(attackfBack<0){attackfBack = 0;}else{animstate = 6;}
		attackfull -= Time.deltaTime;
		if(attackfull<0){attackfull = 0;}
		// Clip speeds go back to 1 each frame, so the 1.3× and 2.5× speeds last only while their
		// state holds.
		foreach (AnimationState a in anim)
		{
		    a.speed = 1;
		}
		if(isJump){
				jumpf-=Time.deltaTime;
				animstate = 7;
				if(jumpf<0){
					jumpf = 0;

					isJump = false;
				}
		}

// While alive, states 1, 2 and 5 use the Muve clip (1 at 1.3×), states 3, 4, 6, 7 and 20 use Atack
// (3 at 2.5×), 10 uses NONE and 0 stops Muve. Once dead, only state 12 from Update plays Die.
if(healthCurrent>0){
		if(animstate == 0){

			anim.Stop("Muve");
		}else
		if(animstate == 1){

			anim.CrossFade("Muve");
			foreach (AnimationState a in anim)
			{
			    a.speed = 1.3f;
			}
		}else
if(animstate == 2){

			anim.CrossFade("Muve");
		}else

		if(animstate == 3){
			foreach (AnimationState a in anim)
			{
			    a.speed = 2.5f;
			}anim.CrossFade("Atack");
		}else
		if(animstate == 10){
			anim.CrossFade("NONE");
		}else
		if(animstate == 4){
			foreach (AnimationState a in anim)
			{
			    a.speed = 1f;
			}anim.CrossFade("Atack");
		}else
		if(animstate == 20){
			foreach (AnimationState a in anim)
			{
			    a.speed = 1f;
			}anim.CrossFade("Atack");
		}else

		if(animstate == 5){
			anim.Play("Muve");
		}
else
		if(animstate == 6){

			anim.CrossFade("Atack");
		}else

				if(animstate == 7){

					anim.Play("Atack");

		}
}else{
	if(animstate == 12){
			anim.Play("Die");
	}
}



	}

	public void UpdateStatsNow(){
		UpdateStats();
	}
		float times;

		bool bload;

	void UpdateStats(){

		// Restores trForward's scale each frame; once a second the z scale is squashed to 0.01 for
		// that single frame.
		trForward.localScale = trforlocalscale;

		trft+=Time.deltaTime;
		if(trft>1){
			trft = 0;
			trForward.localScale = new Vector3(trforlocalscale.x,trforlocalscale.y,0.01f);

		}
            t+=Time.deltaTime;
            // Food drops 2 every 4 s, so a full 100 empties in 200 s. After that each tick costs 1
            // health, flashes the food indicator and starts the red fade.
            if(t>4){
                t = 0;
                foodCurrent-=2;
                if(foodCurrent<=0)
                {

                    healthCurrent--;   
                    inFd.flashes = 3;
                    GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();
                    foodCurrent = 0;
                }
            }
		counterLEVEL.text = gm.playerInfo.PLEVEL.ToString();

	}
		float XPforRun;

	void UpdateMovement() {

		// Overwritten every physics step; the inspector value survives only as maxspeed. The
		// integer percentage truncates first. Energy 50/100, multiplier 1, maxspeed 10 gives
		// (50 / 20 + 10) / 2 = 6.25.
		runSpeed = ((energyCurrent*100/energyMax)*runSpeed_multiplier/20 + maxspeed)/2;
		// Either nonzero x turns; x of zero skips RotatePlayer and leaves animstate alone.
		if(gm.JoyPos.x<0f){
			RotatePlayer();
		}else if(gm.JoyPos.x>0f){
			RotatePlayer();
		
		}
		if(gm.JoyPos.x==0 & gm.JoyPos.y == 0){
			// Looks up the joystick backdrop by name every physics step and hides it while the
			// stick is centred.
			GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1,1,1,0);
		}else{
			GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1,1,1,0.1f);

		}
		if(gm.JoyPos.y>0){
			MovePlayer();
		}else{			MovePlayer();
			
		}
		if(gm.JoyPos.y==0 & gm.JoyPos.x == 0 & eatf==0){animstate = 0;}
		tenergy+=Time.deltaTime;
		if(gm.JoyPos.y==0 & gm.JoyPos.x == 0){
			// Idle regeneration: with fixedDeltaTime 0.02 a tick comes every 8 steps, or 2 energy
			// per 0.16 s, 12.5 per second.
			if(tenergy>0.15f){
				tenergy = 0;
				energyCurrent+=2;
				if(energyCurrent>=energyMax){energyCurrent = energyMax;}
			}
		}else
		if(gm.JoyPos.y>0.5f & tenergy>1f){
			tenergy = 0;
			energyCurrent-=2;
			if(energyCurrent<=0){energyCurrent = 0;}
		}
	}

        public GameObject FadeDeath;
        public Image FaderImage;
        float alpha;

	void UpdateDebug(){
      
      
	}
	void Awake(){
		player.transform.position = stPos.position;
		player.transform.rotation = stPos.rotation;
		jumptimer = 0.8f;
		// Saves the inspector runSpeed before UpdateMovement starts overwriting it.
		maxspeed = runSpeed;
		trforlocalscale = trForward.localScale;
        animals = GameObject.FindGameObjectsWithTag("Animal");
		player.GetComponent<Rigidbody>().useGravity = true;
		// gm must be assigned before LoadPlayerData below.
		gm = GetComponent<GameManager>();
		anim = GameObject.Find("Spider").GetComponent<Animation>();
		rbpl = player.GetComponent<Rigidbody>();
			animstate = 0;

		eattimer = 2;
		XPtimer = 2;
		attacktimer = 0.8f;

	gm.LoadPlayerData();
	healthCurrent = healthMax;
	energyCurrent = energyMax;
	foodCurrent = foodMax;
	if(gm.playerInfo.PLEVEL<=1){
		gm.playerInfo.PLEVEL = 1;
	}

    // Reached only when healthMax is zero or negative, since health was just set to it.
    if (healthCurrent <= 0)
    {   
	healthCurrent = healthMax;
	energyCurrent = gm.playerInfo.PENERGY;
	foodCurrent = foodMax;
	if(gm.playerInfo.PLEVEL<=1){
		gm.playerInfo.PLEVEL = 1;
	}
     }


	}
	public void NewLife(){

        // Spends scoresToNewLife xpCurrency to respawn; with too little currency nothing happens.
        if (GameManager.Instance.playerInfo.xpCurrency >= scoresToNewLife) { 
            GameManager.Instance.playerInfo.xpCurrency -= scoresToNewLife;
            StartCoroutine(death());

        }
	}







    IEnumerator death()
    {
		// WaitForSeconds uses scaled time, so these waits advance only while Time.timeScale is
		// above zero.
		yield return new WaitForSeconds(1.2f);
          SoundPlay("soundRespawn");

        FadeDeath.GetComponent<FadeRed>().StartFade();
        yield return new WaitForSeconds(0.1f);

		player.transform.position = stPos.position;
		player.transform.rotation = stPos.rotation;
					
		healthCurrent = healthMax;
		energyCurrent = energyMax;
        foodCurrent = foodMax;

        GameManager.Instance.screenGame.SetActive(true);
        gm.screenLose.SetActive(false);
        GameManager.Instance.gameState = GameManager.GameState.Play;
        Time.timeScale = 1;
        yield return new WaitForSeconds(3.5f);
        FadeDeath.GetComponent<Image>().enabled = false;
    	// Cleared 4.8 s after the coroutine starts, though health is full at 1.3 s; a death in
    	// that window does not call Lose.
    	oneDeath = false;
    	FindObjectOfType<LANRIDORFlurry>().pSetEventKeyVal("Player died at level", currentLevel.ToString());

    }
    public void WINWIN()
    {
          SoundPlay("soundWin");
        GameObject.Find("GameMenu").SetActive(false);
  		// GameObject.Find skips inactive objects, so the menu must be active when this runs.
  		gm.Win();
    }

    public void AddGold()
    {
		
    	// Every raised reward flag pays in one call: Dew 50, Nektar 75, Extraction 100 xpCurrency.
    	// countAds counts only Dew and Nektar.
    	isNonFood = true;
        if (isDew)
        {
           

            Dew.SetActive(false);
            GameManager.Instance.playerInfo.xpCurrency += 50;
            isDew = false;
            SoundPlay("soundLvl");
			GameManager.Instance.bntGold.SetActive(false);
           countAds++;

        }
        if (isNektar)
        {
            
            Nektar.SetActive(false);
            GameManager.Instance.playerInfo.xpCurrency += 75;

            isNektar = false;
    		SoundPlay("soundLvl");
           countAds++;
			GameManager.Instance.bntGold.SetActive(false);

        }
        if (isExtraction)
        {
           Extraction.SetActive(false);
            GameManager.Instance.playerInfo.xpCurrency += 100;
            isExtraction = false;
    		SoundPlay("soundLvl");
           

			GameManager.Instance.bntGold.SetActive(false);
        }
    }


	void UpdateMissionCheck (){

	}
	void Loading(){
		FaderImage.raycastTarget = true;

		times+=0.001f;
	}

	void Update(){
        // Integer percentage: health 25 of healthMax 99 gives 2500 / 99 = 25, which counts as low.
        if ((healthCurrent * 100)/healthMax <= 25){
            if(hpCheck > healthCurrent){
                inHp.flashes = 3;
                hpCheck = healthCurrent;
            }
        }else
        {
            hpCheck = healthCurrent;
        }
		if(healthCurrent<=0 & !oneDeath)
		{
    		oneDeath = true;
    		animstate = 12;
    		gm.Lose();
		}
        // Once the boost timer has run out, Damage is reset to defaultDamage every frame.
        if (speedTimer > 0){
            speedTimer -= Time.deltaTime;
        }else
        {
            speedTimer = 0;
            Damage = defaultDamage;
        }
		barHealth.fillAmount = (float)healthCurrent/healthMax;
		barEnergy.fillAmount = (float)energyCurrent/energyMax;
		barFood.fillAmount = (float)foodCurrent/foodMax;

		if(healthCurrent>healthMax){
			healthCurrent = healthMax;
		}
		if(energyCurrent>energyMax){
			energyCurrent = energyMax;
		}
		if(foodCurrent>foodMax){
			foodCurrent = foodMax;
		}

		if(gm.gameState == GameManager.GameState.Play)
		{

				// AnimUpdate runs before AnimalEvents, so the pickup checks see countdowns already
				// reduced this frame.
				UpdateStats();
				AnimUpdate();
				AnimalEvents();
				UpdateMissionCheck();
				UpdateDebug();
		}
	}
	
	public void FixedUpdate(){
		if(gm.gameState == GameManager.GameState.Play)
		{
            UpdateMovement();
		}
	}

  Rigidbody rbpl;
}

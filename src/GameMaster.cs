/*
 * Holds the machine's shared state in static fields that GUIcontrol and the pay bars read and
 * write, and runs one spin from start to scoring. StartSpinning sets every object tagged Spinner
 * to isStarting and counts them in _stopCount. Each StopSpinning call counts one down, and the
 * last one stops the spin sound, raises CHECKFORSCORE, sets isStopped and saves credits and bet to
 * PlayerPrefs. While CHECKFORSCORE is set, the pay bars write their symbol codes and hit flags.
 * Once all three hits are in, Update calls CheckForScore, which sets payOut for GUIcontrol to
 * count out, spawns explosions and coin boxes, and returns the machine to hasStopped.
 */
using UnityEngine;

/// <summary>
/// hasStopped is the idle state that Spin and the bet buttons require. StopSpinning sets isStopped, and
/// CheckForScore sets hasStopped again once the spin is scored.
/// </summary>
public enum SlotState {hasStopped, isSpinning, isStopped, isStarting, isStopping, isCheckScore}

public class GameMaster : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start, not Awake; GUIcontrol uses it only when Spin is pressed.
	/// </summary>
	public static GameMaster GM;
	
	public static SlotState gameState = SlotState.hasStopped;
	/// <summary>
	/// Raised by the last StopSpinning call and cleared by StartSpinning and CheckForScore; while
	/// it is true, every pay bar writes its score each frame.
	/// </summary>
	public static bool CHECKFORSCORE;
	
	public static bool bar1Hit;
	public static bool bar2Hit;
	public static bool bar3Hit;
	
	/// <summary>
	/// Symbol codes written by the pay bars: 1 cherry, 2 pear, 3 orange, 4 bar, 5 banana, 6 seven;
	/// 0 means no symbol was reported.
	/// </summary>
	public static int bar1Score;
	public static int bar2Score;
	public static int bar3Score;
	
	/// <summary>
	/// Credits won by the last scored spin; zeroed by StartSpinning and read by GUIcontrol to pay
	/// out.
	/// </summary>
	public static int payOut;
	
	/// <summary>
	/// Number of spinners still turning; incremented once per Spinner in StartSpinning and
	/// decremented by each StopSpinning.
	/// </summary>
	int  _stopCount;
	
	public static int credits;
	public static int bet;
	
	public Transform smallExplosion;
	public Transform explosionStart1;
	public Transform explosionStart2;
	public Transform explosionStart3;
	public Transform explosionStart4;
	public Transform explosionStart5;
	public Transform explosionStart6;
	public Transform explosionStart7;
	
	public Transform coinBoxStart;
	public Transform coinBox;
	
	//Sounds
	public AudioClip soundSpinning;
	public AudioClip soundWin;
	public AudioClip soundBigWin;
	public AudioClip soundSmallExplosion;
	public AudioClip soundBigExplosion;
	public AudioClip soundCashOut;
	public AudioClip soundCashShort;
	
	bool _isBigExplosion;
	bool _isSmallExplosion1;
	bool _isSmallExplosion2;
	bool _isSmallExplosion3;


	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a first run, or a saved balance of 0,
	/// starts with 20 credits and a bet of 1.
	/// </summary>
	void Awake() {
		credits = PlayerPrefs.GetInt("credits");
		bet = PlayerPrefs.GetInt("bet");
		
		if ( credits == 0) {
			credits = 20;
			bet = 1;
		}
	}
	
	void Start () {
		GM = this;

		Instantiate(smallExplosion, Vector3.zero, Quaternion.identity);
	}

	void Update () {
		//Score is complete
		if (bar1Hit && bar2Hit && bar3Hit) {
			CheckForScore();
			// Hits and scores are cleared after scoring, so the next spin needs fresh reports from
			// all three bars.
			bar1Hit = false;
			bar2Hit = false;
			bar3Hit = false;
			
			bar1Score = 0;
			bar2Score = 0;
			bar3Score = 0;
		}
	}
	
	public void StartSpinning() {	
		payOut = 0;
		CHECKFORSCORE = false;

		// One count per spinner found; each must later report through StopSpinning before scoring
		// can begin.
		foreach(GameObject spinner in GameObject.FindGameObjectsWithTag("Spinner")) {
			spinner.GetComponent<Spinner>().gameState = SlotState.isStarting;
			_stopCount++;
		}
		
		gameState = SlotState.isSpinning;

		audio.clip = soundSpinning;
		audio.Play();
	}

	public void StopSpinning() {
		_stopCount--;
		// Only the last spinner to stop ends the spin, e.g. with three spinners the third call
		// brings _stopCount to 0.
		if ( _stopCount == 0) {
			//We have stopped
			audio.Stop();
			CHECKFORSCORE = true;
			gameState = SlotState.isStopped;
			
			//credits
			PlayerPrefs.SetInt("credits",credits);
			PlayerPrefs.SetInt("bet",bet);
		}
	}

	public void CheckForScore() {
		
		// A zero bet is scored as 1, so a winning spin still pays.
		if ( bet == 0) {
			bet = 1;
		}
		//777
		if (bar1Score == 6 && bar2Score == 6 && bar3Score == 6) {
			// Three sevens pay 1200 per credit bet, e.g. 3600 at bet 3, which GUIcontrol counts
			// out in steps of 100.
			payOut = 1200 * bet;
			_isBigExplosion = true;
		}
		
		//Banana
		if (bar1Score == 5 && bar2Score == 5 && bar3Score == 5) {
			payOut = 15 * bet;
			_isSmallExplosion3 = true;
		}
		
		//Bar
		if (bar1Score == 4 && bar2Score == 4 && bar3Score == 4) {
			// The three-of-a-kind tests exclude one another, so at most one sets payOut, e.g.
			// three bars at bet 3 pay 90.
			payOut = 30 * bet;
			_isSmallExplosion3 = true;
		}
		
		//Orange
		if (bar1Score == 3 && bar2Score == 3 && bar3Score == 3) {
			payOut = 15 * bet;
			_isSmallExplosion3 = true;
		}

		//Pear
		if (bar1Score == 2 && bar2Score == 2 && bar3Score == 2) {
			payOut = 15 * bet;
			_isSmallExplosion3 = true;
		}
		
		//Cherry
		if (bar1Score == 1 && bar2Score == 1 && bar3Score == 1) {
			payOut= 10 * bet;
			_isSmallExplosion3 = true;
		}
		
		///////////////////
		// One Cherry	//
		///////////////////
		if ( bar1Score == 1 && bar2Score != 1 && bar3Score != 1) {
			// Exactly one cherry pays 1 per credit bet and spawns an explosion at that reel's
			// position; the three position checks cannot overlap.
			Instantiate(smallExplosion, explosionStart1.position, Quaternion.identity);
			payOut = 1 * bet;
			_isSmallExplosion1 = true;
		}
		if ( bar1Score != 1 && bar2Score == 1 && bar3Score != 1) {
			Instantiate(smallExplosion, explosionStart2.position, Quaternion.identity);
			payOut = 1 * bet;
			_isSmallExplosion1 = true;
		}
		
		if ( bar1Score != 1 && bar2Score != 1 && bar3Score == 1) {
			Instantiate(smallExplosion, explosionStart3.position, Quaternion.identity);
			payOut = 1 * bet;
			_isSmallExplosion1 = true;
		}
		
		///////////////////
		// Two cherries  //
		///////////////////
		if ( bar1Score == 1 && bar2Score == 1 && bar3Score != 1) {
			// Any two cherries pay 5 per credit bet, with explosions at both cherry reels; three
			// cherries match the earlier check instead.
			Instantiate(smallExplosion, explosionStart1.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart2.position, Quaternion.identity);
			payOut = 5 * bet;
			_isSmallExplosion2 = true;
		}
		
		if ( bar1Score == 1 && bar2Score != 1 && bar3Score == 1) {
			Instantiate(smallExplosion, explosionStart1.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart3.position, Quaternion.identity);
			payOut = 5 * bet;
			_isSmallExplosion2 = true;
		}
		
		if ( bar1Score != 1 && bar2Score == 1 && bar3Score == 1) {
			payOut = 5 * bet;
			Instantiate(smallExplosion, explosionStart2.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart3.position, Quaternion.identity);
			_isSmallExplosion2 = true;
		}
		
		
		
		// Every cherry-only win drops one coin box at coinBoxStart with the short cash sound.
		if (_isSmallExplosion1) {
			Instantiate(coinBox,coinBoxStart.position,Quaternion.identity);
			audio.PlayOneShot(soundCashShort);
			audio.PlayOneShot(soundSmallExplosion);
		}
		
		if (_isSmallExplosion2) {
			Instantiate(coinBox,coinBoxStart.position,Quaternion.identity);
			audio.PlayOneShot(soundCashShort);
			audio.PlayOneShot(soundSmallExplosion);
		}
		
		
		//Generic 
		if (_isSmallExplosion3) {
			// Any three of a kind other than sevens bursts all three reels and drops one coin box.
			Instantiate(smallExplosion, explosionStart1.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart2.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart3.position, Quaternion.identity);
			Instantiate(coinBox,coinBoxStart.position,Quaternion.identity);
			audio.PlayOneShot(soundCashOut);
			audio.PlayOneShot(soundSmallExplosion);
		}
		
		
		// Three sevens drop a coin box at each reel position instead of at coinBoxStart.
		if (_isBigExplosion ) {
			Instantiate(smallExplosion, explosionStart1.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart2.position, Quaternion.identity);
			Instantiate(smallExplosion, explosionStart3.position, Quaternion.identity);
			Instantiate(coinBox,explosionStart1.position,Quaternion.identity);
			Instantiate(coinBox,explosionStart2.position,Quaternion.identity);
			Instantiate(coinBox,explosionStart3.position,Quaternion.identity);
			audio.PlayOneShot(soundBigExplosion);
			audio.PlayOneShot(soundCashOut);
		}
		
		
		// Win sounds follow the amount, not the symbol, e.g. one cherry at bet 3 pays 3 with no
		// win sound, while two cherries at bet 2 pay 10 and play soundWin.
		if ( payOut >= 10 && payOut < 1200) {
			audio.PlayOneShot(soundWin);
		}
		if ( payOut >= 1200 ) {
			audio.PlayOneShot(soundBigWin);
		}
		
		// Clearing CHECKFORSCORE stops the pay bars reporting again, which would score the same
		// spin twice. The round is over, so the machine is idle again.
		_isBigExplosion= false;
		// The effect flags are cleared so the next spin's effects depend only on its own score.
		_isSmallExplosion1 = false;
		_isSmallExplosion2 = false;
		_isSmallExplosion3 = false;
		CHECKFORSCORE = false;
		gameState = SlotState.hasStopped;
		
		
	}
	

}

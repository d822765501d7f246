/*
 * Draws the slot machine's on-screen interface and keeps a local copy of credits and bet in step
 * with the static values on GameMaster. Spin, Bet One, Bet Max and Reset act only while
 * GameMaster.gameState is hasStopped, and Spin deducts the bet and calls
 * GameMaster.GM.StartSpinning. Update watches GameMaster.payOut and, while the paid-out counter
 * differs from it, starts WaitForPayout coroutines. Each coroutine adds one step to credits and to
 * the four-digit payout readout. FormatCredits must run after any change to _credits, since OnGUI
 * draws only the cached string.
 */
using UnityEngine;
using System.Collections;

public class GUIcontrol : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake; a later instance would overwrite it.
	/// </summary>
	public static GUIcontrol GC;
	public GUISkin mySkin;
	
	public Texture2D payTable;
	
	//Score items
	int _payOut;
	/// <summary>
	/// Amount already added to credits for the current payout; compared with _payOut to tell
	/// whether paying is still under way, and reset to 0 when GameMaster.payOut returns to 0.
	/// </summary>
	int _payOutLoop;
	/// <summary>
	/// Seconds each WaitForPayout coroutine waits before adding its step.
	/// </summary>
	float _payRate;
	string _payOutString;

	int _credits;
	string _creditString;
	int _bet;
	/// <summary>
	/// Credits added per coroutine step: 100 for payouts of 1200 or more, otherwise 1.
	/// </summary>
	int _payoutFactor;
	bool _isPayTable;
	bool _isPaying;


	//Buttons and Sounds
	public AudioClip soundButton;
	public Texture2D btnSpin;
	public Texture2D btnReset;
	public Texture2D btnPayTable;
	public Texture2D btnBetMax;
	public Texture2D btnBetOne;
	public Texture2D btnClose;
	
	void Awake () {
		GC = this;
	}

	void Start () {
		
		_payOutLoop = 0;
		_payOutString = "0000";
		
		_credits = GameMaster.credits;
		_bet = GameMaster.bet;
		
		FormatCredits ();
		
	}
	
	void Update () {
		
		_bet = GameMaster.bet;
		
		// Keeps the balance below 10,000,000, the first eight-digit value, because FormatCredits
		// pads to seven digits; reaching it resets credits to zero here and in GameMaster.
		if (_credits >= 10000000) {
			_credits = 0;
			GameMaster.credits = 0;
		}
		
		// Only the local copy is raised to 1, so a zero bet shows as 1 while GameMaster.bet stays
		// 0 until a button changes it; CheckForScore also scores a 0 bet as 1.
		if (_bet == 0 && _credits > 0) {
			_bet = 1;
		}
		
		// Clamps the bet to the balance and writes it back, e.g. bet 3 with 2 credits becomes 2;
		// with 0 credits the bet becomes 0.
		if ( _bet > _credits) {
			_bet = _credits;
			GameMaster.bet = _bet;
		}
		
		
		if ( GameMaster.payOut > 0 ) {
			_payOut = GameMaster.payOut;
			
			// This holds on every frame until _payOutLoop reaches _payOut, and the coroutines
			// started here are what advance _payOutLoop.
			if ( _payOutLoop != _payOut) {
				_isPaying = true;
				// Chooses step size and speed, e.g. payOut 1200 gives 12 coroutines of 100 credits
				// after 0.01 s, payOut 30 gives 30 coroutines of 1 after 0.1 s, and payOut 45
				// gives 45 of 1 after 0.01 s.
				if (_payOut >= 1200) {
					_payRate = 0.01f;
					_payoutFactor = 100;
				} else if (_payOut <= 30) {
					_payRate = 0.1f;
					_payoutFactor = 1;
				} else {
					_payRate = 0.01f;
					_payoutFactor = 1;
				}
				
				for ( int i=0; i< _payOut / _payoutFactor; i++) {

						StartCoroutine("WaitForPayout");
				}
			} else {
				_isPaying = false;
			}
		} else {
			// No payout pending, so the readout and counter return to zero for the next win.
			_payOutString = "0000";
			_payOutLoop = 0;
		}
	}
	
	
	/// <summary>
	/// Each instance waits _payRate seconds, then moves the payout readout and both credit balances
	/// up by one step of _payoutFactor.
	/// </summary>
	IEnumerator WaitForPayout() {
		
		yield return new WaitForSeconds(_payRate);
		
		_payOutLoop += _payoutFactor;
		// Pads the counter to four digits, e.g. 7 becomes "0007" and 120 becomes "0120"; values of
		// 1000 and above are shown unpadded.
		if ( _payOutLoop < 10) {
			_payOutString = "000" + _payOutLoop.ToString();
		} else if (_payOutLoop >= 10 && _payOutLoop < 100 ) {
			_payOutString = "00" + _payOutLoop.ToString();
		} else if (_payOutLoop >= 100 && _payOutLoop < 1000 ) {
			_payOutString = "0" + _payOutLoop.ToString();
		} else {
			_payOutString = _payOutLoop.ToString(); 
		}
		
		_credits += _payoutFactor;
		GameMaster.credits += _payoutFactor;
		
		FormatCredits();
		
		StopCoroutine("WaitForPayout");
	}
	
	/// <summary>
	/// Left-pads _credits with zeros to seven digits, e.g. 45 becomes "0000045" and 123456 becomes
	/// "0123456".
	/// </summary>
	void FormatCredits () {
		
		if ( _credits < 10) {
			_creditString = "000000" + _credits.ToString();
		} else if (_credits >= 10 && _credits < 100) {
			_creditString = "00000" + _credits.ToString();
		} else if (_credits >= 100 && _credits < 1000 ) {
			_creditString = "0000" + _credits.ToString();		
		} else if (_credits >= 1000 && _credits < 10000 ) {
			_creditString = "000" + _credits.ToString();
		} else if (_credits >= 10000 && _credits < 100000) {
			_creditString = "00" + _credits.ToString();
		} else if (_credits >= 100000 && _credits < 1000000 ) {
			_creditString = "0" + _credits.ToString();
		} else {
			_creditString = _credits.ToString(); 
		}

	}
	
	void OnGUI() {
		
		GUI.skin = 	mySkin;
		
		// Label positions scale with the screen size, while widths and heights are fixed pixels.
		GUI.Label(new Rect(Screen.width * 0.17f, Screen.height * 0.6f, 120, 30), _creditString );
		// Prefixing "0" shows a single-digit bet as two digits, e.g. 3 as "03".
		GUI.Label(new Rect(Screen.width * 0.49f, Screen.height * 0.6f, 60, 30), "0" + _bet.ToString() ); 
		
		GUI.Label(new Rect(Screen.width * 0.69f, Screen.height * 0.6f, 80, 30), _payOutString);
		
		
		
		if (GUI.Button(new Rect(Screen.width - btnClose.width - 1, 1, btnClose.width, btnClose.height), btnClose)) {
			Application.Quit();
		}
		
		
		if (GUI.Button( new Rect(Screen.width * 0.69f, Screen.height * 0.75f + (btnSpin.height / 2), btnSpin.width, btnSpin.height), btnSpin)) {

			// Spin is ignored mid-spin or while a payout is still counting up; with 0 credits it
			// only plays the click.
			if ((GameMaster.gameState == SlotState.hasStopped) && (!_isPaying)) {
				
				audio.PlayOneShot(soundButton);
				
				if ( _credits > 0) {
					// The bet comes off the local balance first and is then copied to
					// GameMaster.credits before StartSpinning, so the deduction is in place when
					// StopSpinning saves credits.
					_credits -= _bet;
					FormatCredits();
					
					GameMaster.credits = _credits; 
					GameMaster.GM.StartSpinning();
				}
			}
		}
		
		
		// Each button sits left of the previous one, offset by the widths of the buttons to its
		// right times 1.1 (0.7 for the Spin width).
		if (GUI.Button(new Rect(Screen.width * 0.70f - (btnSpin.width * 0.7f), Screen.height * 0.75f + (btnBetMax.height / 2), btnBetMax.width, btnBetMax.height), btnBetMax)) {
			if (GameMaster.gameState == SlotState.hasStopped) {
				
				audio.PlayOneShot(soundButton);
				
				// Bet Max sets 3, or the whole balance when fewer than 3 credits remain.
				if (GameMaster.credits >= 3) {
					GameMaster.bet = 3;
				} else {
					GameMaster.bet = GameMaster.credits;
				}
			}
		}
		
		if (GUI.Button(new Rect(Screen.width * 0.70f - (btnSpin.width * 0.7f) - (btnBetMax.width * 1.1f), Screen.height * 0.75f + (btnBetOne.height / 2), btnBetOne.width, btnBetOne.height), btnBetOne)) {
			
			if (GameMaster.gameState == SlotState.hasStopped) {
				
				audio.PlayOneShot(soundButton);
				
				if (_bet <= GameMaster.credits) {
					// Bet One cycles 1, 2, 3 and back to 1, and also wraps to 1 when the bet
					// already equals the balance, e.g. bet 2 with 2 credits goes to 1.
					if ( _bet >= 3 || _bet == GameMaster.credits ) {
						GameMaster.bet = 1;
					} else {
						GameMaster.bet +=1;
					}
				}
				
			}
		}
		
		// The pay table toggle works in any game state.
		if (GUI.Button(new Rect(Screen.width * 0.70f - (btnSpin.width * 0.7f) - (btnBetMax.width * 1.1f) - (btnBetOne.width * 1.1f), Screen.height * 0.75f + (btnPayTable.height / 2), btnPayTable.width, btnPayTable.height), btnPayTable)) {
			audio.PlayOneShot(soundButton);
			_isPayTable = !_isPayTable;
		}
		
		
		if (GUI.Button(new Rect(Screen.width * 0.70f - (btnSpin.width * 0.7f) - (btnBetMax.width * 1.1f) - (btnBetOne.width * 1.1f) - (btnPayTable.width * 1.1f), Screen.height * 0.75f + (btnReset.height / 2), btnReset.width, btnReset.height), btnReset)) {
			if (GameMaster.gameState == SlotState.hasStopped) {
				
				audio.PlayOneShot(soundButton);
				
				// Reset refills only an empty balance, giving 20 credits and a bet of 1; with
				// credits left it just plays the click.
				if ( _credits <= 0) {
					_credits = 20;
					GameMaster.credits = 20;
					
					FormatCredits();
					_bet = 1;
					GameMaster.bet = 1;
				} 
			}
		}
		
		
		
		
		// Overlays the pay table across 98% of the screen width, centred vertically.
		if ( _isPayTable ) {
			GUI.DrawTexture(new Rect(Screen.width * 0.01f,Screen.height / 2 - payTable.height/2 ,Screen.width * 0.98f,payTable.height * 0.98f),payTable);
			
		}
	}
	
}

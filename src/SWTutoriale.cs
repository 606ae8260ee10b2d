/*
 * Runs a scripted tutorial as a numbered step counter, langkah, that NextStep advances while also
 * raising the flag belum. FixedUpdate runs the switch case for the current step once per advance.
 * Each case sets the guide text, turns highlight masks and buttons on or off, and moves the game
 * state between Tutor and Battle. Step 17 starts ProsesTutorial, a coroutine that advances steps
 * 18, 21 and 23 itself after waiting on hero cooldown, on the step number and on game over. The
 * remaining steps move forward only when something else calls the public NextStep.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SWTutoriale : MonoBehaviour {
		public SWGameManager gameManager;
		public SWUICanvas uiCanvas;
		
		[Header("petunjuk Tok")]
		public GameObject ItemsMask;
		public GameObject manaBarMask;
		public GameObject minimapMask;
		public GameObject stageMask;
		public GameObject pauseMask;
		
		[Header("TextBoxe")]
		public GameObject TextBox;
		public Text isiText;
		public Selectable ContButton;
		
		[Header("Petunjuk Diklik")]
		public Selectable speedButton;
		public Selectable meteorButton;
		public Selectable manaButton;
		public Selectable heroButton0;
		public Selectable heroButton1;
		public Selectable heroButton2;
		
		[Header("Animasie")]
		public string ShowAnim;
		public string IdleAnim;
		public string HideAnim;
		private Animation animatione;
		
		int langkah;
		/// <summary>
		/// Set by NextStep and cleared after the switch runs, so each step's case runs once even
		/// though FixedUpdate keeps firing.
		/// </summary>
		bool belum;
		
		/// <summary>
		/// Plays the show clip at once and stops all other clips, then queues the idle clip to
		/// start when the show clip finishes.
		/// </summary>
		void ShowGeany()
		{
				animatione.PlayQueued(ShowAnim, QueueMode.PlayNow,PlayMode.StopAll);
				animatione.PlayQueued(IdleAnim, QueueMode.CompleteOthers);
		}

		/// <summary>
		/// Clears and hides the text box before cross-fading to the hide clip over 0.5 seconds.
		/// </summary>
		void HideGeany()
		{
				isiText.text = string.Empty;
				TextBox.SetActive(false);
				animatione.CrossFadeQueued(HideAnim, 0.5f, QueueMode.PlayNow,PlayMode.StopAll);
		}
		
		public void ShowTextBox()
		{
				// Only reactivates the box; the text emptied by HideGeany stays empty until a
				// later step sets it.
				TextBox.SetActive(true);
		}

		/// <summary>
		/// If this runs twice before the next FixedUpdate, the skipped step's case never executes,
		/// because the switch only sees the latest langkah.
		/// </summary>
		public void NextStep()
		{
				langkah++;
				belum = true;
		}
		
		// Use this for initialization
		void Start () {
				animatione = GetComponent<Animation>();
				// The counter starts one below the first step because NextStep increments it: -1
				// becomes step 0 and starts the tutorial, while 29 becomes 30, which matches no
				// case, so nothing runs.
				if(GameData.IsTutorial)
				{
						langkah = -1;
				}
				else
				{
						langkah = 29;
				}
				NextStep();
				// Every mask and highlight button starts hidden, and each step turns on only what
				// it points at.
				ItemsMask.gameObject.SetActive(false);
				manaBarMask.gameObject.SetActive(false);
				minimapMask.gameObject.SetActive(false);
				stageMask.gameObject.SetActive(false);
				pauseMask.gameObject.SetActive(false);
				speedButton.gameObject.SetActive(false);
				meteorButton.gameObject.SetActive(false);
				manaButton.gameObject.SetActive(false);
				heroButton0.gameObject.SetActive(false);
				heroButton1.gameObject.SetActive(false);
				heroButton2.gameObject.SetActive(false);
				
		}
		
		void FixedUpdate ()
		{
			// Steps are handled only in these states; in any other state belum stays set, and the
			// pending step runs once one of these states returns.
			if(gameManager.gameState == SWGameManager.GameState.Battle || gameManager.gameState == SWGameManager.GameState.Tutor || gameManager.gameState == SWGameManager.GameState.GameOver)
			{
					if(belum)
					{
						switch(langkah)
						{
								case 0:
									//0. begin the tutorial
									gameManager.gameState = SWGameManager.GameState.Tutor;
									ShowGeany();
									isiText.text = "Hi! I'm Jinba.";
								break;
								
								case 1:
									//1. Introduce
									isiText.text = "Welcome to the Ghost World.\n";
									isiText.text += "I'm going to teach you about how to play.\n";
								break;
								
								case 2:
									//2. Maybe we take a selfie?
									isiText.text = "But first, Let me take a selfie...";
								break;
								
								case 3:
									//3. just a joke
									isiText.text = "Hohohohoho...Just kidding...\n";
									isiText.text += "Let me introduce you.\n";
								break;
								
								case 4:
									//4. Tell how to scroll the map.
									isiText.text = "The first...\n";
									isiText.text += "You can scroll the screen with swiping the game screen.";
								break;
								
								case 5:
									//5. Minimap
									minimapMask.SetActive(true);
									isiText.text = "That is mini map of the battle arena. \n";
									isiText.text += "You can scroll the screen with that too.";
								break;
								
								case 6:
									//6. health bars
									isiText.text = "The blue and the red thing is health bar of each home base.";
								break;
								
								case 7:
									//7.stage indicator
									isiText.text = "Between the health bar is stage indicator which you play right now.";
									minimapMask.SetActive(false);
									stageMask.SetActive(true);
								break;

								case 8:
									//8. speed up button.
									isiText.text = "In the top left side is speed button to increase game speed. ";
									stageMask.SetActive(false);
									// The speed button is shown only as an illustration and cannot
									// be pressed; step 9 makes it interactable again and hides it.
									// Steps 14 to 16 do the same with the mana and meteor buttons.
									speedButton.interactable = false;
									speedButton.gameObject.SetActive(true);
								break;
								
								case 9:
									//9. Pausing game, close the speed up button.
									isiText.text = "And that is... umm... Maybe you already know.\n";
									speedButton.interactable = true;
									speedButton.gameObject.SetActive(false);
									pauseMask.SetActive(true);
								break;
								
								case 10:
									//10. smile face
									isiText.text += "Yup, That pause button of course. I doubt you will need it. Hohohoohoho";
								break;
								
								case 11:
									//11. Item explanation
									isiText.text = "Move to bottom, there are 4 icons that indicate items you used. ";
									pauseMask.SetActive(false);
									ItemsMask.SetActive(true);
								break;
								case 12:
									//12. Item explanation
									isiText.text += "But it not always show 4 items, depend of how many item you will use.";
								break;
								
								case 13:
									//13. Mana explanation
									isiText.text = "This bar is mana you have right now.\n";
									isiText.text += "You need it to summon your ghost.";
									ItemsMask.SetActive(false);
									manaBarMask.SetActive(true);
								break;
								
								case 14:
									//14. add mana button
									isiText.text = "You can increase mana amount and recover your heroes health with this button.\n";
									manaBarMask.SetActive(false);
									manaButton.interactable = false;
									manaButton.gameObject.SetActive(true);
								break;
								
								case 15:
									//15. meteor button
									isiText.text = "Aaaaaand..... the best thing.... maybe.. is meteor button.\n";
									isiText.text += "It can sweep the enemies ghost if you are in trouble.";
									manaButton.interactable = true;
									manaButton.gameObject.SetActive(false);
									meteorButton.interactable = false;
									meteorButton.gameObject.SetActive(true);
								break;
								
								case 16:
									//16. make some test battle
									isiText.text = "Okay let's try to play...";
									meteorButton.interactable = true;
									meteorButton.gameObject.SetActive(false);
								break;
								
								case 17:
									// Hides the guide, returns to Battle and starts the coroutine,
									// which is the only code that moves the tutorial on to step
									// 18.
									HideGeany();
									gameManager.gameState = SWGameManager.GameState.Battle;
									StartCoroutine(ProsesTutorial());
								break;
								
								case 18://after cooldown
									//18. Advise to add hero
									ShowGeany();
									gameManager.gameState = SWGameManager.GameState.Tutor;
									isiText.text = "Look like your ghost are ready. Summon them now!\n";
									// Hero slots 0 and 1 are unlocked and highlighted yellow. The
									// continue button is hidden, so step 19 must come from a
									// NextStep call outside this switch.
									heroButton0.gameObject.SetActive(true);
									uiCanvas.heroSlot[0].heroButton.interactable = true;
									uiCanvas.heroSlot[0].heroBack.color = Color.yellow;
									uiCanvas.heroSlot[1].heroButton.interactable = true;
									uiCanvas.heroSlot[1].heroBack.color = Color.yellow;
									ContButton.gameObject.SetActive(false);
								break;
								
								case 19://when clicked
									//19. advise second hero.
									isiText.text += "Maybe you need two... ";
									heroButton0.gameObject.SetActive(false);
									heroButton1.gameObject.SetActive(true);
								break;
								
								case 20:
									//20. hide geany
									heroButton1.gameObject.SetActive(false);
									HideGeany();
									gameManager.gameState = SWGameManager.GameState.Battle;
								break;
								
								case 21:
									//21. keep summoning
									ShowGeany();
									gameManager.gameState = SWGameManager.GameState.Tutor;
									isiText.text = "Don't stop summoning them. It will help your previous ghost. ";
									ContButton.gameObject.SetActive(true);
								break;
								
								case 22:
									//22. hide geany
									HideGeany();
									gameManager.gameState = SWGameManager.GameState.Battle;
								break;
								
								case 23:
									// Restores normal time scale before the win message.
									Time.timeScale = 1;
									//23. player won
									ShowGeany();
									gameManager.gameState = SWGameManager.GameState.Tutor;
									isiText.text = "Congratulation! You have destroyed enemy base. Enjoy my gift.";
									ContButton.gameObject.SetActive(true);
								break;

								case 24:
									//24. hide geany
									HideGeany();
									// GameOver is one of the states FixedUpdate still accepts, so
									// step handling stays active after this.
									gameManager.gameState = SWGameManager.GameState.GameOver;
								break;
						}
						belum = false;
					}
			}
		}
		
		/// <summary>
		/// The flow is: wait for slot 0's cooldown, then go to step 18. Wait for step 20 and a
		/// second cooldown, then go to step 21. Wait for step 22 and game over, then go to step 23.
		/// </summary>
		IEnumerator ProsesTutorial()
		{
				// Polls once per physics step until the first hero slot's cooldown reaches zero.
				while(uiCanvas.heroSlot[0].curCooldown > 0)
				{
						yield return new WaitForFixedUpdate();
				}
				// Switching to Tutor first stops the battle. Half a second later, NextStep turns
				// step 17 into step 18.
				gameManager.gameState = SWGameManager.GameState.Tutor;
				
				yield return new WaitForSeconds(0.5f);
				NextStep();
				// Waits for the outside calls that reach steps 19 and 20, then waits for the
				// summoned hero's cooldown before moving to step 21.
				while(langkah < 20)
				{
						yield return new WaitForFixedUpdate();
				}
				while(uiCanvas.heroSlot[0].curCooldown > 0)
				{
						yield return new WaitForFixedUpdate();
				}
				NextStep();
				while(langkah < 22)
				{
						yield return new WaitForFixedUpdate();
				}
				// Waits for gameState to become GameOver. Within this class that happens only in
				// step 24, so the transition that breaks this wait is made elsewhere. One second
				// later, NextStep shows the win message in step 23.
				while(gameManager.gameState != SWGameManager.GameState.GameOver)
				{
						yield return new WaitForFixedUpdate();
				}
				yield return new WaitForSeconds(1f);
				NextStep();
		}
}

/*
 * Reads the first touch each frame and, when it lifts, turns it into a command for the kite
 * objects of whichever scene is loaded. A long upward vertical swipe puts them into the return
 * state, and a long downward one puts them into the flying state and adds speed. A short vertical
 * movement calls Disbicar with a side taken from the half of the screen where the touch ended.
 * startPos carries the touch-down point from the Began phase to the Ended phase. Horizontal swipes
 * only print.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {
	/// <summary>
	/// Thresholds in screen pixels, compared with the absolute vertical and horizontal travel
	/// between touch-down and lift.
	/// </summary>
	public float minSwipeDistY;
	public float minSwipeDistX;
	
	private Vector2 startPos;
	public PipaScript[] PipasAcess;
	/// <summary>
	/// Driven when the loaded scene is "Festival"; PipaFestival3D plays the same role for
	/// "Festival3D".
	/// </summary>
	public NewPipaControl[] PipaAcess2;
	public ControlCamera[] PipaFestival3D;
	/// <summary>
	/// 1 for a touch ending on the left half, 2 for the right half; a touch ending exactly on the
	/// midpoint keeps the previous value.
	/// </summary>
	private int Posicao;
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			// Only the first touch is read; other fingers are ignored.
			Touch touch = Input.touches[0];
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;
				
			case TouchPhase.Ended:
				{
					// Only the y components differ, so this is the absolute vertical travel: start
					// y 100 and end y 400 give 300.
					float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
					
					// Screen.width / 2 is integer division, so on a 1081-pixel-wide screen the
					// split falls at 540.
					if (touch.position.x < Screen.width / 2) {
						print ("Touch<");
						Posicao = 1;
					}
					if (touch.position.x > Screen.width / 2) {
						print ("Touch>");
						Posicao = 2;
					}
					
					// Travel exactly equal to minSwipeDistY matches neither this branch nor the
					// else-if below, so no kite command is sent.
					if (swipeDistVertical > minSwipeDistY) {
						// Touch y grows upward on screen, so a positive sign means the finger
						// moved up.
						float swipeValue = Mathf.Sign (touch.position.y - startPos.y);
						if (swipeValue > 0) {//up swipe 				
							if (Application.loadedLevelName == "Festival") {
								for (int i = 0; i < PipaAcess2.Length; i++) {
									PipaAcess2 [i].velocidadeAdicionalVoltar += 0.8f;
									// These static flags are written inside the loop, so with an
									// empty PipaAcess2 they keep their old values.
									inGameManager.PodeAtacar = true;
									NewPipaControl.EstouDescarregando = true;
									PipaAcess2 [i].PipaCount = 0;
									PipaAcess2 [i].Retornando = true;
									PipaAcess2 [i].podeVoltar = true;
									PipaAcess2 [i].velocidadeAdicional = 0;
								}
							}
							if (Application.loadedLevelName == "Festival3D") {
								for (int i = 0; i < PipaFestival3D.Length; i++) {
									PipaFestival3D [i].PodeVoar = false;
									PipaFestival3D [i].Retornando = true;
									PipaFestival3D [i].velocidadeAdicional = 0;
								}
							}
						} else if (swipeValue < 0) {//down swipe
							if (Application.loadedLevelName == "Festival") {
								for (int i = 0; i < PipaAcess2.Length; i++) {
									NewPipaControl.EstouDescarregando = false;
									PipaAcess2 [i].Retornando = false;
									PipaAcess2 [i].PodeVoar = true;
									inGameManager.PodeAtacar = false;
									PipaAcess2 [i].PipaCount = 0;
									PipaAcess2 [i].podeVoltar = false;
									PipaAcess2 [i].velocidadeAdicionalVoltar = 0;
									// The += makes down swipes stack: three in a row add 4.2 to
									// velocidadeAdicional, while the return bonus is cleared each
									// time.
									PipaAcess2 [i].velocidadeAdicional += 1.4f;
								}
							}
							if (Application.loadedLevelName == "Festival3D") {
								for (int i = 0; i < PipaFestival3D.Length; i++) {
									// Clears any roll left over from an earlier Disbicar call.
									PipaFestival3D [i].eulerAngleVelocity.z = 0;
									PipaFestival3D [i].Retornando = false;
									PipaFestival3D [i].podeVoltar = false;
									PipaFestival3D [i].PodeVoar = true;
									PipaFestival3D [i].velocidadeAdicional += 1.4f;
								}
							}
						}
					} else if (swipeDistVertical < minSwipeDistY) {
						if (Application.loadedLevelName == "Festival") {
							for (int i = 0; i < PipaAcess2.Length; i++) {
								// Posicao 1 sends "Esquerda" and 2 sends "Direita"; if it is still
								// 0, no call is made.
								if (Posicao == 1) {
									PipaAcess2 [i].velocidadeAdicionalVoltar = 0;
									PipaAcess2 [i].velocidadeAdicional = 0;
									inGameManager.PodeAtacar = false;
									NewPipaControl.EstouDescarregando = false;
									PipaAcess2 [i].PipaCount = 0;
									PipaAcess2 [i].Disbicar ("Esquerda");
								} else if (Posicao == 2) {
									PipaAcess2 [i].velocidadeAdicionalVoltar = 0;
									PipaAcess2 [i].velocidadeAdicional = 0;
									inGameManager.PodeAtacar = false;
									NewPipaControl.EstouDescarregando = false;
									PipaAcess2 [i].PipaCount = 0;
									PipaAcess2 [i].Disbicar ("Direita");
								}
							}
						} else if (Application.loadedLevelName == "Festival3D") {
							for (int i = 0; i < PipaFestival3D.Length; i++) {
								if (Posicao == 1) {
									PipaFestival3D [i].velocidadeAdicional = 0;
									PipaFestival3D [i].PodeVoar = false;
									PipaFestival3D [i].Retornando = false;
									PipaFestival3D [i].Disbicar ("Esquerda");
								} else if (Posicao == 2) {
									PipaFestival3D [i].velocidadeAdicional = 0;
									PipaFestival3D [i].PodeVoar = false;
									PipaFestival3D [i].Retornando = false;
									PipaFestival3D [i].Disbicar ("Direita");
								}
							}
						}
					}
					
					// Checked regardless of the vertical result, so one gesture can trigger both.
					float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					if (swipeDistHorizontal > minSwipeDistX) {
						float swipeValue = Mathf.Sign (touch.position.x - startPos.x);
						if (swipeValue > 0) {
							print ("K");
						} else if (swipeValue < 0) {
							print ("Nucic2");
						}
					}
				}
				break;
			}
		}
	}
}

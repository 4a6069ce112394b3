/*
 * Moves an enemy kite around the camera in a cycle of coroutine phases. isIdle drifts slowly, then
 * RotateRight applies paired roll impulses through Disbica until the local z angle passes a limit.
 * isFly then orbits at full speed for a random time, and BackRotation turns the kite back toward
 * origem and level before restarting isIdle. Update orbits the transform around Pivo, while
 * FixedUpdate applies eulerAngleVelocity through the Rigidbody. Relacao and Relacao_Y, taken from
 * the position relative to origem, choose the roll side and the angle limit. Coroutines are
 * started and stopped by name, so the strings must match the method names.
 */
using UnityEngine;
using System.Collections;

public class TheNew3DAI : MonoBehaviour {
	public Animator _animator;
	public Transform Pivo;
	public Rigidbody rb;
	Vector3 eulerAngleVelocity;
	bool ChangeRotation;
	public Transform origem;
	public movimentos Movimento;
	bool StartFly;
	bool StartFly_Mini;
	bool backRotation;
	public float Relacao;
	public float Relacao_Y ;
	public float RelacaoDistance;
	Quaternion _lookRotation;
	Vector3 _direction;
	public int MeuTipo;
	public int MeuTipo2;
	public Transform Player;
	public float PlayerDistance;
	public bool Ataque;
	public Vector3 SavePosition;
	void Awake () {
		// Overwrites any inspector values; GameObject.Find returns null when no object is named
		// "Main Camera", and .transform then throws.
		rb = this.gameObject.transform.GetComponent<Rigidbody> ();//Rigidbody do Object
		Pivo = GameObject.Find ("Main Camera").transform;//Pega a posição da camera. eixo de rotação
	}
	void Start () {
		StartCoroutine ("isIdle");
		this.transform.LookAt (origem.position);//Checar para onde o Objeto está olhando
		FindRelacao ();//Função para calcular a posição do objeto em X ou Z comparado ao eixo de Origem e pego o distance do Y.
	}
	void FindRelacao(){
		// Relacao is 1 or -1, since Mathf.Sign gives 1 for zero: a kite at z 10 with origem at z 4
		// gets 1. A MeuTipo2 other than 0 or 1 leaves Relacao unchanged.
		if (MeuTipo2 == 0) {
			Relacao = Mathf.Sign (this.transform.position.z - origem.gameObject.transform.position.z);
		} else if (MeuTipo2 == 1) {
			Relacao = Mathf.Sign (this.transform.position.x - origem.gameObject.transform.position.x);
		}
		Relacao_Y = Mathf.Abs (this.transform.position.y - origem.gameObject.transform.position.y);
	}
	void Update (){
		if (Input.GetKeyDown (KeyCode.Alpha9)) {
			FindRelacao ();
		}
		// Holding U also forces the normal-speed orbit.
		if (Input.GetKey (KeyCode.U) || StartFly) {
			FLy ("Normal");
		}
		if (StartFly_Mini) {
			FLy ("Lento");
		}
	}
	void FixedUpdate () {
		// eulerAngleVelocity is in degrees per second: with z at 200 and a 0.02 s step, each step
		// rolls 4 degrees about the local axis.
		Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);//Transforma a Rotação euler para Quaternion para corrigir a viração no Z.
		rb.MoveRotation(rb.rotation * deltaRotation);		
		if (backRotation) {
			BackRotation ();
		}
	}
	void FLy(string tipo){
		if (tipo == "Normal") {
			// Orbits the camera position about the kite's own left axis at 15 degrees per second,
			// or 2 for "Lento"; any other string does nothing.
			transform.RotateAround (Pivo.position, -transform.right, 15 * Time.deltaTime);//Normal Speed.
		} else if (tipo == "Lento") {
			transform.RotateAround (Pivo.position, -transform.right, 2 * Time.deltaTime);//Mini Speed.
		}
	}
	IEnumerator ResetDisbicar(){
		// Disbica restarts this timer, so the roll stops 0.3 s after the latest impulse.
		yield return new WaitForSeconds (.3f);
		eulerAngleVelocity.z = 0;
	}
	/// <summary>
	/// Each pass waits, gives two impulses 0.2 s apart, then either restarts itself or hands over
	/// to isFly. Starting with ChangeRotation false, "Direita" applies 200 for 0.2 s and then -80
	/// for 0.3 s, a net of about +16 degrees per pass. "Esquerda" applies 80 and then -200, a net
	/// of about -44. The limit is 100 when Relacao_Y is under 35 and 150 when it is over. Exactly
	/// 35 starts nothing, which ends the cycle.
	/// </summary>
	IEnumerator RotateRight(){
		if (MeuTipo == 0) {
			if (Relacao == 1) {
				if (Relacao_Y < 35) {
					yield return new WaitForSeconds (.4f);//Colocado para resetar a rotação quando ele fazer uma rotação muito curta.
					Disbica (ChangeRotation, true, "Direita");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Direita");
					if (this.transform.localEulerAngles.z <= 100) {
						StartCoroutine ("RotateRight");
					} else {
						StartCoroutine ("isFly", "Normal");
					}
				}else if(Relacao_Y > 35){
					yield return new WaitForSeconds (.5f);
					Disbica (ChangeRotation, true, "Direita");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Direita");
					if (this.transform.localEulerAngles.z <= 150) {
						StartCoroutine ("RotateRight");
					} else {
						StartCoroutine ("isFly", "Retao");
					}			
				}
			} else if (Relacao == -1) {
				if (Relacao_Y < 35) {
					yield return new WaitForSeconds (.4f);//Colocado para resetar a rotação quando ele fazer uma rotação muito curta.
					Disbica (ChangeRotation, true, "Esquerda");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Esquerda");
					if (this.transform.localEulerAngles.z <= 100) {
						StartCoroutine ("RotateRight");
					} else {
						StartCoroutine ("isFly", "Normal");
					}
				}else if(Relacao_Y > 35){
					print ("Caiu 4");
					yield return new WaitForSeconds (.5f);
					Disbica (ChangeRotation, true, "Esquerda");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Esquerda");
					if (this.transform.localEulerAngles.z <= 150) {
						StartCoroutine ("RotateRight");
					} else if(this.transform.localEulerAngles.z <= 300) {
						StartCoroutine ("isFly", "Retao");
					}else{
						StartCoroutine ("RotateRight");
					}			
				}
			}
		} else if (MeuTipo == 1) {
			if (Relacao == -1) {
					if (Relacao_Y < 35) {
					yield return new WaitForSeconds (.4f);//Colocado para resetar a rotação quando ele fazer uma rotação muito curta.
					Disbica (ChangeRotation , true , "Direita");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Direita");
					if (this.transform.localEulerAngles.z <= 100) {
						StartCoroutine ("RotateRight");
					} else {
						StartCoroutine ("isFly", "Normal");
					}
				}else if(Relacao_Y > 35){
					yield return new WaitForSeconds (.5f);
					Disbica (ChangeRotation , true , "Direita");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation , true , "Direita");
					if (this.transform.localEulerAngles.z <= 150) {
						StartCoroutine ("RotateRight");
					} else {
						StartCoroutine ("isFly", "Retao");
					}			
				}
			} else if (Relacao == 1) {
					if (Relacao_Y < 35) {
					yield return new WaitForSeconds (.4f);//Colocado para resetar a rotação quando ele fazer uma rotação muito curta.
					Disbica (ChangeRotation, true, "Esquerda");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Esquerda");
					if (this.transform.localEulerAngles.z <= 100) {
						StartCoroutine ("RotateRight");
					} else {
						StartCoroutine ("isFly", "Normal");
					}
				}else if(Relacao_Y > 35){
					yield return new WaitForSeconds (.5f);
					Disbica (ChangeRotation, true, "Esquerda");
					yield return new WaitForSeconds (.2f);
					Disbica (ChangeRotation, true, "Esquerda");
					if (this.transform.localEulerAngles.z <= 150) {
						StartCoroutine ("RotateRight");
					} else if(this.transform.localEulerAngles.z <= 300) {
						StartCoroutine ("isFly", "Retao");
					}else{
						StartCoroutine ("RotateRight");
					}			
				}
			}
		}
	}
	IEnumerator isIdle(){
		_animator.SetBool ("IdleEnemy" , true);
		StartFly_Mini = true;
		// Integer Random.Range excludes its maximum, so the idle lasts 2, 3 or 4 seconds.
		yield return new WaitForSeconds (Random.Range (2, 5));
		StartCoroutine ("RotateRight");
		StartFly_Mini = false;
        _animator.SetBool ("IdleEnemy" , false);
	}
	IEnumerator isFly(string tipo){
		if (tipo == "Normal") {
			StartFly = true;
			_animator.SetBool ("IsFly" , true);
			// The full-speed orbit lasts 3 or 4 seconds here and 2 or 3 for "Retao"; backRotation
			// then hands control to FixedUpdate.
			yield return new WaitForSeconds (Random.Range (3, 5));
			backRotation = true;
			StartFly = false;
			_animator.SetBool ("IsFly" , false);
		} else if (tipo == "Retao") {
			StartFly = true;
			_animator.SetBool ("IsFly" , true);
			yield return new WaitForSeconds (Random.Range (2, 4));
			backRotation = true;
			StartFly = false;
			_animator.SetBool ("IsFly" , false);
		}
	}
	void Disbica(bool Lado, bool StartTime , string direcao){
		// Stopping before starting makes each call restart the 0.3 s countdown instead of running
		// several timers.
		StopCoroutine ("ResetDisbicar");
		StartCoroutine ("ResetDisbicar");
		float Esquerda = 0;
		float Direita = 0;
		// The value passed as Lado was read before this flip, so consecutive calls alternate
		// between the two values of the pair.
		ChangeRotation = !ChangeRotation;
		if (direcao == "Direita") {
			Esquerda = -80;
			Direita = 200;
		} else if (direcao == "Esquerda") {
			Esquerda = -200;
			Direita = 80;
		}
		if (Lado) {
			eulerAngleVelocity.z = Esquerda;//esquerda
		} else if (!Lado) {
			eulerAngleVelocity.z = Direita;//direita
		}
	}
	/// <summary>
	/// Runs every physics step while backRotation is set, turning toward origem and rolling z
	/// toward 0 at 50 degrees per second. Angles of 165 or more roll upward through 360, which
	/// wraps to 0, and angles of 164 or less roll downward. The phase ends once eulerAngles.z is at
	/// most 1, and then Relacao is recomputed and isIdle restarts the cycle.
	/// </summary>
	void BackRotation (){
		MYRotation ();
		if (this.transform.eulerAngles.z >= 165) {
			this.transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * 50f);
		} 
		else if (this.transform.eulerAngles.z <= 164) {
			if (this.transform.eulerAngles.z > 0) {
				this.transform.Rotate (new Vector3 (0, 0, -1) * Time.deltaTime * 50f);
			}
		}
		if (this.transform.eulerAngles.z >= -1) {			
			if (this.transform.eulerAngles.z <= 1) {
				backRotation = false;
				FindRelacao ();
				StartCoroutine("isIdle");
			}
		}
	}
	public void MYRotation (){//Olhar para o objeto e manter o olhar
		_direction = (origem.position - this.transform.position).normalized;
		_lookRotation = Quaternion.LookRotation (_direction);
		// With a 0.02 s step, each call closes about 4% of the remaining angle toward origem.
		this.transform.rotation = Quaternion.Slerp (this.transform.rotation, _lookRotation, Time.deltaTime * 2);			
	}
}

/*
 * Runs the tutorial opening as a chain of timed coroutines. Start plays the intro panels with
 * professor lines chosen by system language, reveals the player, Oak and the wild pixelmon, and
 * starts TutorialPlayer.StartLooking. Continue through Continue4 each advance a later stage by
 * toggling hint UI, the letterbox images top and bttm, the joystick and canWalk. Continue3 hands
 * over to ChoosePKM, and Continue4 ends by loading Menu. The later stages use tut and oakArr,
 * which Start fills, so Start must have reached those points first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewAnim : MonoBehaviour {

	public Image top;
    public Image bttm;
	public Image blk;
	public Image pixl;
	public GameObject one;
	public GameObject two;
	public GameObject three;
	public GameObject four;
	public GameObject player;
	public GameObject joystick;
	public GameObject tpad;
	public GameObject bellsprout;
	public GameObject pixlballBttn;
	public GameObject uione;
	public GameObject uitwo;
	public GameObject uithree;
	public GameObject oak;
	public GameObject ball1;
	public GameObject ball2;
	public GameObject ball3;
	public GameObject uisqui;
	public GameObject uichar;
	public GameObject uibul;
	public GameObject extrapkm;
	public Animator anim;
	public Text script;
	public Text saving;
	public AudioSource birds_;
	GameObject oakArr;
    TutorialPlayer tut;
	
	void Awake(){
	}

	/// <summary>
	/// Unity runs a Start that returns IEnumerator as a coroutine, so these waits delay only this
	/// sequence. At time scale 1, uione appears 23.7 seconds in.
	/// </summary>
	IEnumerator Start(){ 
		// Makes sure panel one shows even if the scene saved it inactive; it is hidden again at
		// the first text change.
		if (!one.activeInHierarchy) one.SetActive(true);
		// tut is read before any wait and is used later by StartLooking and by the walking toggles
		// of the later stages.
		tut = player.GetComponent<TutorialPlayer>();
		yield return new WaitForSeconds(2f);					
		blk.CrossFadeAlpha(0f,1f,false);			
		// The Animator is enabled only after the black cover starts fading, so its animation
		// begins with the reveal.
		GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(0.8f);					
		pixl.CrossFadeAlpha(0f,1f,false);			
		birds_.gameObject.SetActive(true);			
		yield return new WaitForSeconds(5.8f);			
		one.SetActive(false);			
		two.SetActive(true);			
		// Any language not listed, including English, falls to the default English line; each
		// dialogue switch below follows the same pattern.
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "ศาสตราจารย์: ... โลกของเราอาศัยอยู่กับพิกเซลหลาย!";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Professor: ... nosso mundo está habitado com muitos pixelmon!";
				break;
			case SystemLanguage.Korean:
				script.text = "교수 : ... 우리 세계에는 많은 pixelmon이 살고 있습니다!";
				break;
			case SystemLanguage.Spanish:
				script.text = "Profesor: ... ¡nuestro mundo está habitado con muchos pixelmon!";
				break;
			default:
				script.text = "Professor: ...our world is inhabited with many pixelmon!";
				break;
		}
		yield return new WaitForSeconds(7.8f);			
		two.SetActive(false);			
		three.SetActive(true);			
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "ศาสตราจารย์: ว้าว! pixelmon หญ้าชนิด!";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Professor: Wow look! Um pixelmon Grass-Type!";
				break;
			case SystemLanguage.Korean:
				script.text = "교수 : 와우 봐! 풀 - 타입 pixelmon!";
				break;
			case SystemLanguage.Spanish:
				script.text = "Profesor: ¡Guau! ¡Un pixelmon Grass-Type!";
				break;
			default:
				script.text = "Professor: Wow look! A Grass-Type pixelmon!";
				break;
		}
		yield return new WaitForSeconds(3.3f);
		three.SetActive(false);
		four.SetActive(true);
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "ศาสตราจารย์: ลองจับ pixelmon ที่!";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Professor: tente pegar esse pixelmon!";
				break;
			case SystemLanguage.Korean:
				script.text = "교수 : 그 pixelmon 잡는보십시오!";
				break;
			case SystemLanguage.Spanish:
				script.text = "Profesor: ¡Intenta atrapar ese pixelmon!";
				break;
			default:
				script.text = "Professor: Try catching that pixelmon!";
				break;
		}
		yield return new WaitForSeconds(3f);
		top.CrossFadeAlpha(0f,1f,false);
		bttm.CrossFadeAlpha(0f,1f,false);
		four.SetActive(false);
		player.SetActive(true);
		tpad.SetActive(true);
		oak.SetActive(true);
		bellsprout.SetActive(true);
		script.text = string.Empty;
		// Requires a child "Oak" with a child "Arrow". oakArr is assigned only here and stays
		// hidden until Continue2 turns it on.
		oakArr = oak.transform.Find("Oak").Find("Arrow").gameObject;
		oakArr.SetActive(false);
		yield return new WaitForSeconds(1f); 
		uione.SetActive(true); 
		// Runs on the TutorialPlayer component, so this coroutine is tied to that object's
		// lifetime, not this one's.
		tut.StartCoroutine(tut.StartLooking());
	}

	/// <summary>
	/// Public stage step: after one second, it swaps the first hint for the pixelball button and
	/// the second hint.
	/// </summary>
	public IEnumerator Continue(){ 
		yield return new WaitForSeconds(1f); 
		uione.SetActive(false); 
		pixlballBttn.SetActive(true); 
		uitwo.SetActive(true);  
	}

	/// <summary>
	/// Hides the button and plays the hold animation from its start. The wild pixelmon disappears
	/// 3.5 seconds in, and the bars and text return at 7.5 seconds.
	/// </summary>
	IEnumerator Continue2 (){ 
		uitwo.SetActive(false); 
		pixlballBttn.SetActive(false);
		anim.Play("SelfBallHold",-1,0f);
		yield return new WaitForSeconds(3.5f);
		bellsprout.SetActive(false);
		yield return new WaitForSeconds(4f);
		top.CrossFadeAlpha(1f,1f,false);
		bttm.CrossFadeAlpha(1f,1f,false);
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "เอาล่ะ! ตามฉันมา ..";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Bem! Agora, siga-me ...";
				break;
			case SystemLanguage.Korean:
				script.text = "좋구나! 이제 나 따라와 ..";
				break;
			case SystemLanguage.Spanish:
				script.text = "¡Bien! Ahora sígueme ...";
				break;
			default:
				script.text = "Alright! Now follow me..";
				break;
		}
		// Sets fixed facings for Oak, the camera and the player before RotateCamera is enabled, so
		// looking around starts from these angles.
		oak.transform.rotation = Quaternion.Euler(0f,-150f,0f);
		Camera.main.transform.rotation = Quaternion.identity;
		player.transform.rotation = Quaternion.Euler(0f,-60f,0f);
		// OakStop runs alongside this coroutine and its seven-second wait counts from here.
		// Walking is allowed 4 + 1 = 5 seconds later, so Oak turns about two seconds after that.
		StartCoroutine(OakStop()); 
		oakArr.SetActive(true);
		player.GetComponent<RotateCamera>().enabled = true;
		GetComponent<Animator>().Play("5",-1,0f);
		yield return new WaitForSeconds(4f);
		top.CrossFadeAlpha(0f,1f,false);
		bttm.CrossFadeAlpha(0f,1f,false);
		yield return new WaitForSeconds(1f); 
		joystick.SetActive(true);
		uithree.SetActive(true);
		// Walking is enabled only after the bars have faded and the joystick is shown; uithree
		// then stays for three seconds.
		tut.GetComponent<FirstPersonController>().canWalk = true; 
		yield return new WaitForSeconds(3f);
        uithree.SetActive(false);
	}

	/// <summary>
	/// Turns Oak, switches him to idle, and shows ball1, ball2 and ball3 one second apart.
	/// </summary>
	IEnumerator OakStop(){
		yield return new WaitForSeconds(7f); 
		oak.transform.rotation = Quaternion.Euler(0f,-30f,0f);
		oak.transform.Find("Oak").GetComponent<Animator>().Play("HumanIdle",-1,0f); 
		ball1.SetActive(true);
		yield return new WaitForSeconds(1f);
		ball2.SetActive(true);
		yield return new WaitForSeconds(1f);
		ball3.SetActive(true);
	}

	/// <summary>
	/// Stops walking and hides the joystick while the professor speaks. After four seconds, it
	/// starts ChoosePKM on this component, finding TutorialPlayer by type rather than through tut.
	/// </summary>
	IEnumerator Continue3(){
		top.CrossFadeAlpha(1f,1f,false);
		bttm.CrossFadeAlpha(1f,1f,false);
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "ศาสตราจารย์: เอาล่ะฉันต้องการให้คุณเลือก pixelmon ให้เป็นคู่ต่อสู้ของคุณ!";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Professor: Tudo bem, eu quero que você escolha um pixelmon para ser seu parceiro de batalha!";
				break;
			case SystemLanguage.Korean:
				script.text = "교수 : 좋아, 나는 당신이 당신의 전투 파트너가 될 pixelmon 하나를 선택하길 바래!";
				break;
			case SystemLanguage.Spanish:
				script.text = "Profesor: ¡Muy bien, quiero que elijas un pixelmon para ser tu compañero de batalla!";
				break;
			default:
				script.text = "Professor : Alright, I want you to choose one pixelmon to be your battle partner!";
				break;
		}
		joystick.SetActive(false);
		tut.GetComponent<FirstPersonController>().canWalk = false; 
		yield return new WaitForSeconds(4f);
		script.text = string.Empty;
		top.CrossFadeAlpha(0f,1f,false);
		bttm.CrossFadeAlpha(0f,1f,false);
		StartCoroutine(FindObjectOfType<TutorialPlayer>().ChoosePKM());
	}

	/// <summary>
	/// Final stage: three dialogue lines held for 3, 3 and 4 seconds, then free walking with
	/// extrapkm shown for 15 seconds, a fade, the saving text, and the Menu load. The whole stage
	/// takes 29 seconds at time scale 1.
	/// </summary>
	IEnumerator Continue4(){
		top.CrossFadeAlpha(1f,1f,false);
		bttm.CrossFadeAlpha(1f,1f,false);
		oak.transform.Find("Oak").GetComponent<Animator>().Play("OakTalk",-1,0f); 
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "พิจารณาว่า pixelmon ของขวัญของฉันกับคุณ ...";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Considere que pixelmon meu presente para você ...";
				break;
			case SystemLanguage.Korean:
				script.text = "그 pixelmon 당신에게 내 선물을 고려 ...";
				break;
			case SystemLanguage.Spanish:
				script.text = "Considera que pixelmon es mi regalo para ti ...";
				break;
			default:
				script.text = "Professor : Consider that pixelmon my gift to you...";
				break;
		}

		yield return new WaitForSeconds(3f); 
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "ใช้เวลาบางอย่างกับมันออกไปและเดินเล่นด้วยกัน!";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Passe algum tempo com ele, saia e dê um passeio juntos!";
				break;
			case SystemLanguage.Korean:
				script.text = "그것으로 시간을 보내고 외출하고 함께 산책하십시오!";
				break;
			case SystemLanguage.Spanish:
				script.text = "¡Pase tiempo con él, salga a caminar juntos!";
				break;
			default:
				script.text = "Professor : Spend some time with it, go out and take a walk together!";
				break;
		}

		yield return new WaitForSeconds(3f); 
		script.text = "Also, I need you to find my nephew, i have something for both of you!";
		switch(Application.systemLanguage){
			case SystemLanguage.Thai:
				script.text = "นอกจากนี้ฉันต้องการให้คุณหาหลานชายของฉันฉันมีบางสิ่งบางอย่างสำหรับทั้งสองของคุณ!";
				break;
			case SystemLanguage.Portuguese:
				script.text = "Além disso, eu preciso que você encontre meu sobrinho, eu tenho algo para vocês dois!";
				break;
			case SystemLanguage.Korean:
				script.text = "또한, 나는 네가 조카를 찾을 필요가있다. 나는 너희 둘에게 뭔가가있다!";
				break;
			case SystemLanguage.Spanish:
				script.text = "Además, necesito que encuentres a mi sobrino, ¡tengo algo para los dos!";
				break;
			default:
				script.text = "Professor : Also, I need you to find my nephew, i have something for both of you!";
				break;
		}

		yield return new WaitForSeconds(4f);
		script.text = string.Empty;
		tut.GetComponent<FirstPersonController>().canWalk = true;
		joystick.SetActive(true);
		// Returns Oak to idle from the talking clip started at the top of this coroutine.
		oak.transform.Find("Oak").GetComponent<Animator>().Play("HumanIdle",-1,0f); 
		top.CrossFadeAlpha(0f,1f,false);
		bttm.CrossFadeAlpha(0f,1f,false);
		extrapkm.SetActive(true);
		birds_.Play();
		yield return new WaitForSeconds(15f);
		blk.CrossFadeAlpha(1f,1f,false);
		yield return new WaitForSeconds(1f);
		saving.gameObject.SetActive(true);
		// The joystick is hidden while the screen is black and the saving text shows.
		joystick.SetActive(false); 
		yield return new WaitForSeconds(3f);
		Loader.Load("Menu");
	}




	/// <summary>
	/// Space toggles Time.timeScale between 1 and 2. WaitForSeconds uses scaled time, so every wait
	/// in these coroutines halves at 2. Any other scale, such as 0.5, is set back to 1 by the
	/// press.
	/// </summary>
	void Update(){ 
		if(Input.GetKeyDown(KeyCode.Space)){
			if (Time.timeScale == 1f){
				Time.timeScale = 2f;
			} else {
				Time.timeScale = 1f; 
			}
		}
	}
}

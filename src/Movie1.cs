/*
 * Plays a fixed promotional sequence as one coroutine started from Start. It fades a full-screen
 * image between scenes, swaps cameras and objects, drives a health bar through clamped properties,
 * and ends with a badge popup and end texts. Each step waits on WaitForSeconds, so those delays
 * alone set the length of every scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Movie1 : MonoBehaviour {
	public Image blk;
	public Text txt;
	public Text txt2;
	public Text bttleTxt;
	public Animator CharizardAnim;
	public GameObject cam1;
	public GameObject gb;
	public GameObject c;
	public GameObject myhb;
	public GameObject enemyhb;
	public GameObject four;
	public GameObject end;
	public GameObject endTxt;
	public GameObject endTxt2;
	public GameObject articuno;
	public GameObject BadgeWinnerPref;
	public GameObject regScreen;
	public CurrentHealth OnixHealth;
	public Sprite RockBadge;
	public Image Badge1;
	public Transform canvas;
	public Barscript bar;
	/// <summary>
	/// These back the two properties below; CH sets them at run time.
	/// </summary>
	[HideInInspector]
    public float maxVal;
    [HideInInspector]
    public float currentVal;

	/// <summary>
	/// Hides the texts and later screens before the timeline starts, so each one appears only when
	/// the timeline turns it on.
	/// </summary>
	void Start(){
		txt.gameObject.SetActive(false);
		bttleTxt.gameObject.SetActive(false);
		regScreen.SetActive(false);
		four.SetActive(false);
		end.SetActive(false);
		StartCoroutine(Timeline());
	}

	/// <summary>
	/// At time scale 1 the whole run takes 35.6 seconds, the sum of its waits.
	/// </summary>
	IEnumerator Timeline(){
		blk.CrossFadeAlpha(0f, 1f, false);
		CharizardAnim.SetBool("Fly",true);
		CharizardAnim.SetBool("Idle",false);
		yield return new WaitForSeconds(1f);
		txt.gameObject.SetActive(true);
		yield return new WaitForSeconds(6f);
		blk.CrossFadeAlpha(1f, 1f, false);
		yield return new WaitForSeconds(1f);
		// CrossFadeAlpha changes the canvas renderer's alpha, not the color. Switching to white
		// keeps the current opaque state, so the next fade-out reveals the battle from white
		// instead of black.
		blk.color = Color.white;
		bttleTxt.gameObject.SetActive(true);
		txt.gameObject.SetActive(false);
		txt2.gameObject.SetActive(true);
		txt2.text = "Battle other pixel monsters!";
		blk.CrossFadeAlpha(0f, 1f, false);
		cam1.SetActive(false);
		gb.SetActive(true);
		myhb.SetActive(true);
		enemyhb.SetActive(true);
		// CH(100) sets both the maximum and the current value to 100, so the bar starts full.
		CH(100);
		yield return new WaitForSeconds(1.5f);
		// Goes through the setter: 100 - 50 = 50, clamped to [0, 100], and bar.Value becomes 50.
		CurrentVal -= 50;
		// Each BodyDamage call runs on the OnixHealth component, three times at one- and
		// 1.5-second gaps.
		OnixHealth.StartCoroutine (OnixHealth.BodyDamage());
		yield return new WaitForSeconds(1f);
		OnixHealth.StartCoroutine (OnixHealth.BodyDamage());
		yield return new WaitForSeconds(1f);
		txt2.CrossFadeAlpha(0f,1f,false);
		OnixHealth.StartCoroutine (OnixHealth.BodyDamage());
		yield return new WaitForSeconds(1.5f);
		blk.CrossFadeAlpha(1f,1f,false);
		yield return new WaitForSeconds(1f);
		gb.SetActive(false);
		bttleTxt.gameObject.SetActive(false);
		txt.gameObject.SetActive(false);
		txt2.gameObject.SetActive(false);
		myhb.SetActive(false);
		enemyhb.SetActive(false);
		c.SetActive(true);
		blk.CrossFadeAlpha(0f,1f,false);
		yield return new WaitForSeconds(0.6f);
		GetComponent<Animator>().Play("testcam");
		txt.gameObject.SetActive(true);
		txt.text = "Chat with other pixel monsters!";
		yield return new WaitForSeconds(5f); 
		txt.CrossFadeAlpha(0f,1f,false);
		articuno.SetActive(true);
		yield return new WaitForSeconds(4f); 
		txt.gameObject.SetActive(false);
		txt.CrossFadeAlpha(1f,0.01f,false);
		blk.CrossFadeAlpha(1f,1f,false);
		yield return new WaitForSeconds(1f); 
		blk.CrossFadeAlpha(0f,1f,false);
		regScreen.SetActive(true);
		four.SetActive(true);
		bttleTxt.gameObject.SetActive(true);
		bttleTxt.text = "... and earn badges!";
		GameObject g = Instantiate(BadgeWinnerPref,Vector3.zero,Quaternion.identity);
		Text t = g.GetComponentInChildren<Text>();
		// Expects a child named "Image" on the prefab; Find returns null otherwise, and
		// GetComponent on null throws.
		Image i = g.transform.Find("Image").GetComponent<Image>();
		g.transform.SetParent(canvas);
		t.text = "You earned the Rock Badge!";
		i.sprite = RockBadge;
		yield return new WaitForSeconds(5f);
		// Layer -1 and normalized time 0 restart the clip from its first frame, even if it is
		// already playing.
		g.GetComponent<Animator>().Play("BadgeDelete",-1,0f);
		bttleTxt.CrossFadeAlpha(0f,1f,false);
		yield return new WaitForSeconds(1f);
		Badge1.sprite = RockBadge;
		Badge1.GetComponentInParent<Animator>().Play("BigScale1",-1,0f);
		yield return new WaitForSeconds(3f);
		blk.CrossFadeAlpha(1f,1f,false);
		yield return new WaitForSeconds(1f);
		c.SetActive(false);
		bttleTxt.gameObject.SetActive(false);
		regScreen.SetActive(false);
		blk.CrossFadeAlpha(0f,1f,false);
		end.SetActive(true);
		four.SetActive(false);
		yield return new WaitForSeconds(1f);
		end.SetActive(true);
		endTxt.SetActive(true);
		endTxt2.SetActive(true);
	}
	
	public float CurrentVal{
        get{ 
            return currentVal;
        }
        set{
            // Clamps into [0, MaxVal] before pushing to the bar, so MaxVal must be set first; with
            // MaxVal at 0, any value becomes 0.
            currentVal = Mathf.Clamp (value,0,MaxVal);
            bar.Value = currentVal;
        }
    }
    public float MaxVal{
        get{ 
            return maxVal;
        }
        set{ 
            maxVal = value;
            bar.MaxValue = maxVal;
        }
    }
    /// <summary>
    /// Writes the fields directly, skipping the setters, and then Initialize pushes both values to
    /// the bar through the properties.
    /// </summary>
    public void CH (float mx_health){
        maxVal = mx_health;
        currentVal = mx_health;
        Initialize();
    }
    public void Initialize(){
        // MaxVal is assigned before CurrentVal so that the clamp in CurrentVal uses the new
        // maximum.
        MaxVal = maxVal;
        CurrentVal = currentVal;
    }
}

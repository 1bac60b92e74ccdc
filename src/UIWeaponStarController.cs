/*
 * Builds a row of star sprites over background stars, and plays a short effect on the newest star
 * when a weapon is upgraded. Resposition replaces all children with maxStar backgrounds and
 * maxStar stars and shows the first currentStar of them; it runs on the first Update through
 * respositionNow, or from setStar. upgrade restarts showUpgradeAnim, which reuses the stars array
 * built earlier and marks the weapon manager as upgrading for about two seconds.
 */
using UnityEngine;
using System.Collections;
public class UIWeaponStarController : MonoBehaviour
{
    public int currentStar;
    public bool respositionNow;
    public UISprite[] stars;
    public GameObject originalStar;
    public GameObject bgStar;
    public float distance;
    public GameObject starFx;
    public bool nextSetStarAnim;
    public WeaponManagerLogic weaponManagerLogic;
    GameObject fx;
    UISpriteAnimation anim;

    public int maxStar = 5;

    public bool isLeft;
    public bool isRight;
    public void Resposition()
    {
        // Children are destroyed immediately, starting from the last index. The old stars are
        // therefore gone before new ones are added, and the indices still to be visited stay
        // valid.
        for (int i = transform.GetChildCount() - 1; i >= 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

        stars = new UISprite[maxStar];
        for (int i = 0; i < maxStar; i++)
        {
            GameObject background = Instantiate(bgStar) as GameObject;
            background.transform.parent = transform;
            background.transform.localScale = bgStar.transform.localScale;
            if(isLeft)
            {
                // isLeft ends the row at x=0, isRight starts it there, and otherwise the row is
                // centered. With maxStar 5 and distance 10 this gives x from -40 to 0, from 0 to
                // 40, or from -20 to 20.
                background.transform.localPosition = new Vector3((i - maxStar+1) * distance, 0);
            }
            else if(isRight)
            {
                background.transform.localPosition = new Vector3(i * distance, 0);
            }
            else
            {
                background.transform.localPosition = new Vector3(i * distance - distance * (maxStar - 1) / 2, 0);
            }
        }

        for (int i = 0; i < maxStar; i++)
        {
            GameObject star = Instantiate(originalStar) as GameObject;
            star.transform.parent = transform;
            star.transform.localScale = originalStar.transform.localScale;
            if(isLeft)
            {
                star.transform.localPosition = new Vector3((i - maxStar+1) * distance, 0,0);
            }
            else if(isRight)
            {
                star.transform.localPosition = new Vector3(i * distance, 0, 0);
            }
            else
            {
                star.transform.localPosition = new Vector3(i * distance - distance * (maxStar - 1) / 2, 0, -1);
            }
            stars[i] = star.GetComponent<UISprite>();
            // Only the first currentStar stars are shown; e.g. currentStar 3 shows indices 0 to 2
            // and hides the rest.
            if (i <= currentStar-1)
            {
                stars[i].spriteName = "star";
                stars[i].gameObject.SetActive(true);
                stars[i].depth = 20;
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            }
        }
    }
    public void setStar(int maxStar,int currentStar)
    {
        this.maxStar = maxStar;
        this.currentStar = currentStar;
        Resposition();
    }
    public IEnumerator showUpgradeAnim()
    {

        // With no star earned there is nothing to animate. The indexing below needs currentStar to
        // be between 1 and stars.Length.
        if(currentStar-1 <0)
        {
            yield break;
        }
        weaponManagerLogic.isInUpgrading = true;
        for (int i = 0; i < currentStar-1; i++)
        {
            stars[i].gameObject.SetActive(true);
            stars[i].spriteName = "star";
        }
        stars[currentStar - 1].gameObject.SetActive(true);
        stars[currentStar - 1].spriteName = "starAnimation1";
        // The effect is parented to this row and placed just left of, above and in front of the
        // newest star, with targetX set 10 units to the star's right.
        fx = Instantiate(starFx) as GameObject;
        fx.transform.parent = gameObject.transform;
        fx.transform.localPosition = new Vector3(stars[currentStar - 1].transform.localPosition.x - 5.8f, stars[currentStar-1].transform.localPosition.y+1.5f, stars[currentStar - 1].transform.localPosition.z - 100);
        fx.GetComponent<WeaponStarFX>().targetX = stars[currentStar - 1].transform.localPosition.x + 10;
        Debug.Log("StarFx:"+fx.transform.localPosition + " star:" +stars[currentStar - 1].transform.localPosition);
        // The added animation plays the sprites carrying this prefix once, at 11 frames per
        // second. After one second the star goes back to its plain sprite, and the animation and
        // the effect are removed.
        anim = stars[currentStar - 1].gameObject.AddComponent<UISpriteAnimation>();
        anim.namePrefix = "starAnimation";
        anim.framesPerSecond = 11;
        anim.loop = false;
        yield return new WaitForSeconds(1.0f);
        if(currentStar-1 >=0)
            stars[currentStar - 1].spriteName = "star";
        Destroy(anim);
        Destroy(fx);
        yield return new WaitForSeconds(1.0f);
        weaponManagerLogic.isInUpgrading = false;
    }
	// Use this for initialization
	void Start () {
        // The first build is left to Update. Setting the flag from elsewhere rebuilds the row once
        // on the next frame.
        respositionNow = true;
        nextSetStarAnim = false;
	}


	
	// Update is called once per frame
	void Update () {
        if(respositionNow)
        {
            Resposition();
            respositionNow = false;
        }
	}
    /// <summary>
    /// Does not rebuild the stars. It restarts the animation, cancelling any run in progress and
    /// removing its effect and animation.
    /// </summary>
    public void upgrade(int maxStar,int currentStar)
    {
        
        this.currentStar = currentStar;
        this.maxStar = maxStar;
        StopAllCoroutines();
        Destroy(anim);
        Destroy(fx);
        StartCoroutine("showUpgradeAnim");
        

    }
}

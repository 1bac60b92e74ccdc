/*
 * The static helpers size progress bar sprites; clearAim zeroes the stored target rates.
 */
using UnityEngine;

public class WeaponUIProgress : MonoBehaviour {
	
	public float rate=0.5f;
	public float nextLevelRate = 0.6f;
	
	public float screenRate=1f;
	
	public Texture2D progressBarTexture;
	public Material mat;
	public string shaderName = "WeaponUIProgress";
	
	public MeshFilter meshFilter;
	public bool initForce;
	
	float duration;
	float speed;
	
	float startTime;
	float targetNextLevelRate;
	float targetRate;
	
	const int CELL_WIDTH = 11;
	const int CELL_HEIGHT = 16;
	
	public static Vector3 AdjustScaleByCellWidth(Vector3 _scale)
	{
		Vector3 retScale = Vector3.zero;
        // Width snaps down to whole 11-unit cells plus 5, and height is fixed at 16: x 50 gives 4
        // cells, so 44 + 5 = 49.
        int width = (int)(_scale.x * 1.00f  / CELL_WIDTH) * CELL_WIDTH + 5;
        retScale = new Vector3(width, CELL_HEIGHT, _scale.z);

		return retScale;
	}

	public static Vector3 GetScaleByRate(UISprite _bg, double _rate, double _maxRate, UISprite _dst){
		
		Vector3 bgScale = _bg.transform.localScale;
		bgScale.x -= 5;
		// Width is the background width less 5, scaled by _rate/_maxRate, and dst keeps its y and
		// z. E.g. a background of 105 and a rate of 3 of 4 give 75.
		float rate = (float)_rate / (float)_maxRate;
		
		return new Vector3(rate * bgScale.x, _dst.transform.localScale.y, _dst.transform.localScale.z);
	}
	
	public void aimTo(float rate,float nextLevelRate,float time)
	{
		
	}
	public void clearAim()
	{
		this.targetRate = 0;
		this.targetNextLevelRate = 0;
	}
	// Use this for initialization
	void Start () {
		this.initalRenderer();
	}
	
	void initalRenderer(){
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

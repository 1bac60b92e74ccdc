using UnityEngine;

public class CasinoTableController : MonoBehaviour
{
    // Game Object
    public CasinoTableSpinItem casinoTableSpinItem;

    //设置角度的分割线
    static float[] dividLine = new float[] { 0f, 60f, 120f, 180.0f, 240f, 360f };

    // button func
    public void OnSpin()
    {

        // random which part
        int part = Random.Range(1, dividLine.Length);

        float leftLine = dividLine[part-1];
        float rightLine = dividLine[part];
        //取出大于等于左边距，小于右边距随机数
        float rotation = Random.Range(leftLine, rightLine);


        rotation += 720 * 4;
        casinoTableSpinItem.OnSpin(rotation);

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

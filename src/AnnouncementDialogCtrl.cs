/*
 * Lays out an announcement dialog in Start. It fills the top label, measures its height and puts
 * the title group just below it. It then clones each content template ten times down a 50-unit
 * step and sizes a box collider to cover the stack. Row spacing and collider height both use
 * INTERVAL, so changing it moves the rows and resizes the collider together.
 */
using UnityEngine;

public class AnnouncementDialogCtrl : MonoBehaviour
{
     private const int INTERVAL = 50;

    public UILabel label_text1;

    public GameObject label_text_title_parent;

    public UILabel[] label_text_contents;

    public GameObject boxCollider;

    void Start () 
    {
        // 公告バーの配置
        float height = 0;

        label_text1.text = "ddddddddddddddddddd\n[ffff00]ggggggggggggggggggggggggggggg\nwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww\nddfffffffffff";

        // 公告テキストの高さ取得
        float text1_height = GetLabelHeight(label_text1);
      
        // 公告ウィンドウに合わせて、テキストを配置する
        float text1_y = label_text1.transform.localPosition.y - text1_height - 10f;
        Vector3 title_pos = label_text_title_parent.transform.localPosition;
        // Only y changes: the title sits 10 units below the top label's measured height, and x and
        // z are kept.
        label_text_title_parent.transform.localPosition = new Vector3(title_pos.x, text1_y, title_pos.z);

        int content_num = 10;

        // 公告タイトルテキストの高さ加算
        height += text1_height;

        // Each template in label_text_contents gets its own content_num clones, offset from that
        // template's position.
        for (int i = 0; i < content_num; i++ )
        {
            for (int counter = 0; counter < label_text_contents.Length; counter++)
            {
                InitContents(i, label_text_contents[counter].gameObject, "11111");
            
            }
        }

        // 公告コンテンツの高さ加算
        height += content_num * INTERVAL;

        BoxCollider box_collider = boxCollider.GetComponent<BoxCollider>();

        // マスクコライダーの比率取得
        Vector3 size = box_collider.size;

        // マスクコライダーの公告広さ指定
        float colider_center = -height/2 + 200;
        // Example: a text height of 100 gives height 600, so the center is at -100 and the size
        // becomes 1000, spanning y from -600 to 400.
        height   = height + 400;

        box_collider.center = new Vector3(0f, colider_center, -15f);
        box_collider.size  = new Vector3(600f, height, size.z);
    }

    void Update () 
    {
        
    }

    public void OnClose()
    {
        // Destroys the dialog's GameObject along with its children.
        Destroy(this.gameObject);
    }
    // コンテンツ初期化
    private void InitContents(int index, GameObject _template, string _text)
    {
        // The increment puts the first clone one INTERVAL below the template instead of on it, so
        // index 0 gives an offset of 50 and index 9 gives 500.
        index++;

        GameObject clone = Instantiate(_template) as GameObject;
        clone.SetActive(true);
        // The clone shares the template's parent so that local positions use the same space; the
        // clone is activated explicitly, so the template itself may stay inactive.
        clone.transform.parent = _template.transform.parent;
        clone.transform.localScale = _template.transform.localScale;

        Vector3 pos = _template.transform.localPosition;
        clone.transform.localPosition = new Vector3(pos.x, pos.y - index * INTERVAL, pos.z);

        // テキスト取得
        UILabel _label = clone.GetComponent<UILabel>();
        // A template without a UILabel still gets a positioned clone, just with no text set.
        if (_label != null)
        {
            _label.text = _text;
        }
    }

    // 公告テキストの高さを取得する
    private float GetLabelHeight(UILabel _label)
    {
        // relativeSize is in label-local units, so scaling by localScale.y gives the height in the
        // parent's space.
        float height = _label.relativeSize.y * _label.transform.localScale.y;
        return height;
    }
}

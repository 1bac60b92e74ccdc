using UnityEngine;
/// <summary>
/// One award row: its icon and its "xN" count label, filled in by LevelupController.
/// </summary>
public class LevelupItemController : MonoBehaviour
{

    public UISprite itemSprite;
    public UILabel numLabel;

    // Use this for initialization
    void Start ()
    {
        
    }
    
    // Update is called once per frame
    void Update ()
    {
        
    }
}

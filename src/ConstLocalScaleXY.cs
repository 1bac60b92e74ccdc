/*
 * Keeps X and Y of the local scale equal, also in the editor: every frame, type X copies X into Y
 * and type Y copies Y into X, leaving Z as it is.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ConstLocalScaleXY : MonoBehaviour
{
    /// <summary>
    /// Scales to.
    /// </summary>
    public TYPE type;

    private void Start()
    {
    }

    /// <summary>
    ///   Called once per frame.
    /// </summary>
    private void Update()
    {
        if (type == TYPE.X)
        {
            this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.x,
                this.transform.localScale.z);
        }
        if (type == TYPE.Y)
        {
            this.transform.localScale = new Vector3(this.transform.localScale.y, this.transform.localScale.y,
                this.transform.localScale.z);
        }
    }

    #region Nested type: TYPE

    public enum TYPE
    {
        X,
        Y,
    }

    #endregion
}

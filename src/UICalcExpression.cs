/*
 * Places this object's x position and sets its x and y scale from text expressions, as the
 * collider variant does, but on the transform. GetValue resolves the names in the expressions.
 * When a name reads an anchor that carries its own UICalcExpression with unbuilt stacks,
 * CalcObject builds and evaluates that anchor first. The value read then already reflects the
 * anchor's expressions, even if its Start has not run. Update rebuilds the stacks when
 * generateStack is set and re-evaluates every frame.
 */
using UnityEngine;
using System.Collections;

public class UICalcExpression : MonoBehaviour
{
    public string positionXExpression;
    public string widthExpression;
    public string heightExpression;
    public bool generateStack = false;
    public Transform[] anchors;
    public UIRoot root;
    /// <summary>
    /// Set by buildStack; CalcObject uses it to tell whether another object's expressions have
    /// already been applied.
    /// </summary>
    public bool hasInitedStack = false;

    ArrayList positionExpressionStack;
    ArrayList widthExpressionStack;
    ArrayList heightExpressionStack;

    public void buildStack()
    {
        if (positionXExpression != null && positionXExpression.Length > 0)
            positionExpressionStack = CalcExpression.GetCalcStack(positionXExpression); else
            positionExpressionStack = null;

        if (widthExpression != null && widthExpression.Length > 0)
            widthExpressionStack = CalcExpression.GetCalcStack(widthExpression); else
            widthExpressionStack = null;

        if (heightExpression != null && heightExpression.Length > 0)
            heightExpressionStack = CalcExpression.GetCalcStack(heightExpression); else
            heightExpressionStack = null;

        // Set before any CalcValues runs, so when anchors refer back to an object already built,
        // CalcObject does not recurse into it again.
        hasInitedStack = true;
    }

    static void CalcObject(GameObject anchor)
    {
        UICalcExpression anchorCalc = anchor.GetComponent<UICalcExpression>();
        if (anchorCalc != null && !anchorCalc.hasInitedStack)//cache and the anchor is never calc before
        {
            anchorCalc.buildStack();
            anchorCalc.CalcValues();
        }
    }

    public void CalcValues() {
        //calc position
        if (positionExpressionStack != null) {
            float x = CalcExpression.Calc(positionExpressionStack, GetValue);
            // The result is an x in the root's fixed coordinates: the position is converted in,
            // its x replaced, then converted back, and y and z are restored from the world
            // position so only x moves.
            Vector3 position = root.GetFixedPosition(transform.position);
            position.x = x;
            Vector3 finalPosition = root.GetOriginalPosition(position);
            finalPosition.y = transform.position.y;
            finalPosition.z = transform.position.z;
            transform.position = finalPosition;
        }
		
        if (widthExpressionStack != null) {
            float width = CalcExpression.Calc(widthExpressionStack, GetValue);
            Vector3 localScale = transform.localScale;
            // Width and height results are written straight into the local scale.
            localScale.x = width;
            transform.localScale = localScale;
        }
		
        if (heightExpressionStack != null) {
            float height = CalcExpression.Calc(heightExpressionStack, GetValue);
            Vector3 localScale = transform.localScale;
            localScale.y = height;
            transform.localScale = localScale;
        }
    }

    public float GetValue(string name)
    {
        // Also fetched here because CalcObject can evaluate this object before its own Start has
        // set root.
        if (root == null)
        {
            root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();
        }
        if (name == "w")
        {
            return root.GetFixedWidth();
        }
        if (name == "px")
        {
            return root.GetFixedPosition(transform.position).x;
        }

        if (name == "pw")
        {
            return transform.localScale.x;
        }

        if (name == "ax" && anchors.Length > 0)
        {
            // Anchor values are read only after the anchor's own expressions have been applied.
            CalcObject(anchors[0].gameObject);
            return root.GetFixedPosition(anchors[0].position).x;
        }
        if (name == "aw" && anchors.Length > 0)
        {
            CalcObject(anchors[0].gameObject);
            return anchors[0].localScale.x;
        }
        if (name.Length > 2 && name[0] == 'a' && char.IsNumber(name[1]))
        {
            // name[1] must be a digit, and the text between the a and the last letter is parsed as
            // the index: "a3x" gives 3.
            int anchorNum = int.Parse(name.Substring(1, name.Length - 2));
            if (anchorNum < anchors.Length)
            {
                if (name[name.Length - 1] == 'x')
                {
                    CalcObject(anchors[anchorNum].gameObject);
                    return root.GetFixedPosition(anchors[anchorNum].position).x;
                }

                if (name[name.Length - 1] == 'w')
                {
                    CalcObject(anchors[anchorNum].gameObject);
                    return anchors[anchorNum].localScale.x;
                }
            }
            else
            {
                Debug.Log("Out of bound:" + anchorNum);
            }
        }

        // Unmatched names, including "ax" with no anchors, log an error and yield 0.
        Debug.LogError("Cannnot find mapping:" + name);
        return 0;
    }

    // Use this for initialization
    void Start()
    {
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();
        generateStack = true;
        positionExpressionStack = null;
        widthExpressionStack = null;
        heightExpressionStack = null;
        // Rebuilds even if CalcObject already built this object's stacks earlier.
        buildStack();
        CalcValues();
    }

    // Update is called once per frame
    void Update()
    {
        if (generateStack)
        {
            buildStack();
            generateStack = false;
        }
        CalcValues();
    }
}

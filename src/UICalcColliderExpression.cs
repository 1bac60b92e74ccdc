/*
 * Sizes and positions this object's BoxCollider from up to four text expressions. buildStack turns
 * each non-empty expression into a stack with CalcExpression.GetCalcStack. CalcValues evaluates
 * each stack every frame, passing in GetValue to supply named values such as the root width or
 * anchor positions, and writes each result into one component of the collider's center or size.
 * Setting generateStack rebuilds the stacks on the next Update, so expressions edited at runtime
 * take effect.
 */
using UnityEngine;
using System.Collections;

public class UICalcColliderExpression : MonoBehaviour {
    public string colliderXExpression;
    public string colliderYExpression;
    public string colliderWidthExpression;
    public string colliderHeightExpression;
    public bool generateStack = false;
    public Transform[] anchors;

    /// <summary>
    /// Parsed forms of the expressions; a null stack leaves that component of the collider
    /// untouched.
    /// </summary>
    ArrayList colliderXExpressionStack;
    ArrayList colliderYExpressionStack;
    ArrayList colliderWidthExpressionStack;
    ArrayList colliderHeightExpressionStack;

    public UIRoot root;

    /// <summary>
    /// A null or empty expression clears its stack rather than leaving an old one in place.
    /// </summary>
    void buildStack() {
        if (colliderXExpression != null && colliderXExpression.Length > 0)
            colliderXExpressionStack = CalcExpression.GetCalcStack(colliderXExpression);
        else
            colliderXExpressionStack = null;

        if (colliderYExpression != null && colliderYExpression.Length > 0)
            colliderYExpressionStack = CalcExpression.GetCalcStack(colliderYExpression);
        else
            colliderYExpressionStack = null;

        if (colliderWidthExpression != null && colliderWidthExpression.Length > 0)
            colliderWidthExpressionStack = CalcExpression.GetCalcStack(colliderWidthExpression);
        else
            colliderWidthExpressionStack = null;

        if (colliderHeightExpression != null && colliderHeightExpression.Length > 0)
            colliderHeightExpressionStack = CalcExpression.GetCalcStack(colliderHeightExpression);
        else
            colliderHeightExpressionStack = null;
    }
    void CalcValues() {
        //calc position 
        if (colliderXExpressionStack != null) {
            float x = CalcExpression.Calc(colliderXExpressionStack, GetValue);
            // Needs a BoxCollider on the same object; only the x of the center changes, and y and
            // z are kept.
            BoxCollider boxCollider = GetComponent<BoxCollider>();
            Vector3 center = boxCollider.center;
            center.x = x;
            boxCollider.center = center;
        }
        if (colliderYExpressionStack != null) {
            float y = CalcExpression.Calc(colliderYExpressionStack, GetValue);
            BoxCollider boxCollider = GetComponent<BoxCollider>();
            Vector3 center = boxCollider.center;
            center.y = y;
            boxCollider.center = center;
        }
        if (colliderWidthExpressionStack != null) {
            float width = CalcExpression.Calc(colliderWidthExpressionStack, GetValue);
            BoxCollider boxCollider = GetComponent<BoxCollider>();
            Vector3 size = boxCollider.size;
            size.x = width;
            boxCollider.size = size;
        }
        if (colliderHeightExpressionStack != null) {
            float height = CalcExpression.Calc(colliderHeightExpressionStack, GetValue);
            BoxCollider boxCollider = GetComponent<BoxCollider>();
            Vector3 size = boxCollider.size;
            size.y = height;
            boxCollider.size = size;
        }
    }

    /// <summary>
    /// "w" is the root's fixed width, "px" this object's x in the root's fixed coordinates and "pw"
    /// its x scale; "ax" and "aw" give the same values for the first anchor.
    /// </summary>
    public float GetValue(string name) {
        if (name == "w") {
            return root.GetFixedWidth();
        }
        if (name == "px") {
            return root.GetFixedPosition(transform.position).x;
        }

        if (name == "pw") {
            return transform.localScale.x;
        }

        if (name == "ax" && anchors.Length > 0) {
            return root.GetFixedPosition(anchors[0].position).x;
        }
        if (name == "aw" && anchors.Length > 0) {
            return anchors[0].localScale.x;
        }
        // An a, a number and a final x or w select a numbered anchor: "a12w" takes the substring
        // "12" and returns anchors[12]'s x scale. An index past the end is logged and falls
        // through, as does a valid index ending in any other letter.
        if (name.Length > 2 && name[0] == 'a' && char.IsNumber(name[1])) {
            int anchorNum = int.Parse(name.Substring(1, name.Length - 2));
            if (anchorNum < anchors.Length) {
                if (name[name.Length - 1] == 'x') {
                    return root.GetFixedPosition(anchors[anchorNum].position).x;
                }

                if (name[name.Length - 1] == 'w') {
                    return anchors[anchorNum].localScale.x;
                }
            } else {
                Debug.Log("Out of bound:" + anchorNum);
            }
        }

        // Names that match nothing log an error and evaluate as 0.
        Debug.LogError("Cannnot find mapping:" + name);
        return 0;
    }
    // Use this for initialization
    void Start() {
        // Start leaves generateStack true, so the first Update builds the stacks once more before
        // evaluating.
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();
        generateStack = true;
        buildStack();
        CalcValues();
    }
	
    // Update is called once per frame
    void Update() {
        if (generateStack) {
            buildStack();
            generateStack = false;
        }
        // Values are recomputed every frame, so the collider follows changes in screen width and
        // anchor positions.
        CalcValues();
    }
}

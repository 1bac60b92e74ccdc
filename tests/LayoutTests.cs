/*
 * Tests the screen layout components on objects placed under a UI root, whose width is 960 in the
 * root's units. Each test gets a fresh host, random seed 1 and a new root from its constructor. It
 * then runs frames and reads positions, scales and collider sizes. Apart from layout, the tests
 * also cover the expression evaluator, the drifting clouds, ejected bolts and Move.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The screens' layout components on plain objects under a UI root (960 x 640 in the root's units).
public class LayoutTests
{
    readonly Transform panel;

    public LayoutTests()
    {
        Host.Reset();
        // A fixed seed makes random placement, such as the clouds', repeat from run to run.
        UnityEngine.Random.seed = 1;
        panel = Build.Root();
    }

    [Fact]
    public void ExpressionsPlaceAndScaleFromTheRootWidthAndAnchors()
    {
        UIRoot root = panel.GetComponentInParent<UIRoot>();
        Transform anchor = Build.Obj("Anchor", panel).transform;
        anchor.localPosition = new Vector3(100f, 0f, 0f);
        anchor.localScale = new Vector3(200f, 80f, 1f);
        UICalcExpression bar = Build.Add<UICalcExpression>("Bar", panel);
        bar.anchors = new[] { anchor };
        // With anchor x 100 and width 200: x = 100 + 200/2 + 10 = 210; width = 960 - 2 x (200 + 5)
        // = 550; height = (960 - 20)/4 = 235.
        bar.positionXExpression = "ax + aw/2 + 10";
        bar.widthExpression = "w - 2*(aw + 5)";
        bar.heightExpression = "(w - 20)/4";
        // No position expression (Unity keeps it as ""): x stays where it is.
        UICalcExpression side = Build.Add<UICalcExpression>("Side", panel);
        side.positionXExpression = "";
        side.widthExpression = "-w/2";
        side.transform.localPosition = new Vector3(33f, 0f, 0f);
        UICalcColliderExpression hit = Build.Add<UICalcColliderExpression>("Hit", panel);
        BoxCollider box = hit.gameObject.AddComponent<BoxCollider>();
        hit.anchors = new[] { anchor };
        // a0x gives collider centre x 100; w/3 gives width 320; a0w x 0.5 gives height 100.
        hit.colliderXExpression = "a0x";
        hit.colliderWidthExpression = "w/3";
        hit.colliderHeightExpression = "a0w*0.5";
        Host.Frame();
        Host.Frame();

        // GetFixedPosition turns the world position back into root units for comparison.
        Assert.Equal(210f, root.GetFixedPosition(bar.transform.position).x, 3);
        Assert.Equal("(550.0, 235.0, 1.0)", bar.transform.localScale.ToString());
        Assert.Equal(33f, side.transform.localPosition.x, 3);
        Assert.Equal(-480f, side.transform.localScale.x, 3);
        Assert.Equal(100f, box.center.x, 3);
        Assert.Equal("(320.0, 100.0, 1.0)", box.size.ToString());
    }

    [Fact]
    public async Task CalcKeepsPrecedenceAndEndsOnAnUnknownCharacter()
    {
        // Names resolve through the lambda: w is 960 and every other name is 0.
        Func<string, float> eval = e => CalcExpression.Calc(CalcExpression.GetCalcStack(e), n => n == "w" ? 960f : 0f);
        Assert.Equal(14f, eval("2 + 3*4"));
        Assert.Equal(20f, eval("(2+3)*4"));
        // 10-3-2 = 5 shows that minus groups left to right.
        Assert.Equal(5f, eval("10-3-2"));
        Assert.Equal(240.5f, eval("w/4 + 0.5"));
        Assert.Equal(1.5f, eval(".5+1"));
        // Run on a task with a 5 s limit, so a hang at ';' fails the test instead of stalling it.
        // A result of 961 shows that reading stops at ';'.
        Task<float> skipped = Task.Run(() => eval("w+1;"));
        Assert.Same(skipped, await Task.WhenAny(skipped, Task.Delay(5000)));
        Assert.Equal(961f, await skipped);
    }

    [Fact]
    public void GridMidCentresARowAndAColumnOfItsActiveChildren()
    {
        UIGridMid row = Build.Add<UIGridMid>("Row", panel);
        row.cellWidth = 100f;
        for (int i = 0; i < 4; i++) Build.Obj("c" + i, row.transform);
        // The inactive fourth child is left out, so three children centre at -100, 0, 100 with a
        // cell width of 100.
        row.transform.GetChild(3).gameObject.SetActive(false);
        UIGridMid column = Build.Add<UIGridMid>("Column", panel);
        column.arrangement = UIGridMid.Arrangement.Vertical;
        column.cellHeight = 50f;
        for (int i = 0; i < 3; i++) Build.Obj("c" + i, column.transform);
        Host.Frame();

        Assert.Equal(new[] { -100f, 0f, 100f }, Enumerable.Range(0, 3).Select(i => row.transform.GetChild(i).localPosition.x));
        // The vertical grid puts the first child on top: 50, 0, -50 with cell height 50, and x
        // stays 0.
        Assert.Equal(new[] { 50f, 0f, -50f }, Enumerable.Range(0, 3).Select(i => column.transform.GetChild(i).localPosition.y));
        Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(0f, column.transform.GetChild(i).localPosition.x));
    }

    [Fact]
    public void ScaleToFitFitsInsideTheAnchorOrTheScreen()
    {
        Transform target = Build.Obj("Target", panel).transform;
        target.localScale = new Vector3(1000f, 600f, 1f);
        UIScaleToFit wide = Build.Add<UIScaleToFit>("Wide", panel);
        wide.anchor = target;
        wide.transform.localScale = new Vector3(200f, 100f, 1f);
        UIScaleToFit tall = Build.Add<UIScaleToFit>("Tall", panel);
        tall.transform.localScale = new Vector3(100f, 200f, 1f);
        // Without an anchor or bounds a fit to bounds leaves the scale as it is.
        ScaleToFitBound unbound = Build.Add<ScaleToFitBound>("Unbound", panel);
        Host.Frame();
        Host.Frame();

        // 200x100 inside the 1000x600 anchor: width limits the scale (x5), giving 1000x500.
        // 100x200 inside the 960x640 screen: height limits it (x3.2), giving 320x640.
        Assert.Equal("(1000.0, 500.0, 1.0)", wide.transform.localScale.ToString());
        Assert.Equal("(320.0, 640.0, 1.0)", tall.transform.localScale.ToString());
        Assert.Equal(Vector3.one, unbound.transform.localScale);
    }

    [Fact]
    public void CloudsDriftAcrossTheScreenAndGo()
    {
        UICloudManager clouds = Build.Add<UICloudManager>("Clouds", panel);
        clouds.originalCloud = Host.Prefab(() =>
        {
            UISprite c = Build.Sprite(null, "Cloud", "cloud");
            c.transform.localScale = new Vector3(300f, 120f, 1f);
            return c.gameObject;
        });
        Host.Run(2.1f);
        Assert.Equal(1, clouds.transform.childCount);
        Transform cloud = clouds.transform.GetChild(0);
        Vector3 start = cloud.localPosition;
        // -480 is the left edge, half the 960 width from the centre.
        Assert.True(start.x < -480f, "a cloud starts left of the screen");
        Assert.Equal("(300.0, 120.0, 1.0)", cloud.localScale.ToString());
        Host.Run(3f);
        Assert.True(cloud.localPosition.x > start.x);
        Assert.Equal(start.y, cloud.localPosition.y);
        Host.Run(30f);
        Assert.True(cloud == null);
    }

    [Fact]
    public void AnEjectedBoltIsGoneAndMoveGoesBySpeedPerSecond()
    {
        BoltEjectTrace bolt = Build.Add<BoltEjectTrace>("Bolt", null);
        bolt.EjectWithDirector(Vector3.zero, Vector3.forward);
        Move move = Build.Add<Move>("Mover", null);
        // One second at 60 frames a second. Move covers 10 along x in that time, and the bolt has
        // been destroyed.
        Host.Run(1f, 1f / 60f);
        Assert.True(bolt == null);
        Assert.Equal(10f, move.transform.position.x, 3);
    }
}

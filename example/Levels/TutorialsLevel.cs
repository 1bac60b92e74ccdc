using UnityEngine;

// The tutorial steps PlayerTutorialsController loads under its panel: "Tutorials/Tutorials_<n>" (1..15 in the first
// tutorial mission, 16..48 in the second). A step is its controller with its state; its first child "UI" holds the
// TutorialsUIController: the mask (a tap goes on), the words, the skip button. Steps are on the "Tutorials" layer, which
// the HUD camera's look filter ignores, so a drag over a step's mask still aims.
public static class TutorialsLevel
{
    const string Hud = "UI Root/Camera/Panel/SnipUIManager/";

    public static void Register()
    {
        for (int n = 1; n <= 48; n++)
        {
            int s = n;
            Host.RegisterPrefab("Tutorials/Tutorials_" + s, () => Step(s));
        }
    }

    // The HUD button whose touch ends the step (else a tap on the mask ends it), and the sprite the mask's hole marks.
    static string Trigger(int s) { return s == 3 ? "Touch/Fire" : s == 5 ? "Touch/Reload" : s == 20 ? "Touch/Aim" : s == 24 ? "Touch/Pause" : null; }

    static string Anchor(int s) { return s == 7 ? "Hp/Foreground" : s == 18 ? "Weapon" : s == 25 ? "PauseUI_C/Sensitivity/Foreground" : null; }

    static GameObject Step(int state)
    {
        GameObject go = Build.Obj("Tutorials_" + state);
        go.layer = LayerMask.NameToLayer("Tutorials");
        TutorialsUIController ui = Build.Add<TutorialsUIController>("UI", go.transform);
        ui.gameObject.AddComponent<UIPanel>();
        string trigger = Trigger(state), anchor = Anchor(state);
        ui.triggerPath = trigger == null ? "" : Hud + trigger;
        ui.uiPaths = trigger == null ? new string[0] : new[] { Hud + trigger };

        GameObject mask = Build.Button(ui.transform, "Mask", ui.gameObject, "OnMaskRelease");
        mask.GetComponent<BoxCollider>().size = new Vector3(960f, 640f, 1f);
        mask.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnRelease;
        ui.mask = mask.AddComponent<UIPanel>();
        mask.AddComponent<MeshRenderer>();
        TutorialsMaskController fade = mask.AddComponent<TutorialsMaskController>();
        if (state == 25)
        {
            // Over the pause panel's cover, under its buttons: a drag on the mask moves the sensitivity slider, its
            // release ends the step; once over, the mask (kept while paused) leaves Continue free.
            ui.transform.localPosition = new Vector3(0f, 0f, -4f);
            mask.AddComponent<Tutorials_25_MaskHelper>();
            mask.GetComponent<UIButtonMessage>().target = go;
            mask.GetComponent<UIButtonMessage>().functionName = "OnRegionClick";
        }
        if (anchor != null)
        {
            MaskHelper hole = Build.Add<MaskHelper>("Hole", ui.transform);
            hole.anchorPath = Hud + anchor;
            fade.maskHelper = hole.transform;
        }
        ui.mmModeObject = Build.Obj("MM", ui.transform);
        ui.description = Build.Label(ui.mmModeObject.transform, "Words").gameObject.AddComponent<TypewriterEffect>();
        ui.SkipBtn = Build.Button(ui.transform, "Skip", ui.gameObject, "ShipTutorials");
        ui.SkipBtn.transform.localPosition = new Vector3(400f, 280f, -1f);
        Build.Label(ui.SkipBtn.transform, "Text", "Skip");
        ui.SkipBtn.AddComponent<UIButtonSoundGobal>().messageName = "PlayButtonBackSound";

        TutorialsBase step;
        if (state == 1) step = go.AddComponent<Tutorials_1_Controller>();
        else if (state == 18) step = go.AddComponent<Tutorials_18_Controller>();
        else if (state == 25) step = go.AddComponent<Tutorials_25_Controller>();
        else
        {
            TutorialsStateUniversallyController u = go.AddComponent<TutorialsStateUniversallyController>();
            u.state = state;
            u.isMaskEvent = trigger == null;
            u.shouldLoadNextState = state != 15 && state != 48;
            // The pause stops the clock: the step after the pause button loads at once.
            u.loadNextStateDelay = state == 24 ? -0.2f : 0f;
            step = u;
        }
        if (state == 9) go.AddComponent<TutorialsStory1Helper>();
        step.controller = ui;
        CoverHud(go.transform, trigger == null ? null : GameObject.Find(Hud + trigger));
        return go;
    }

    // A cover in front of each of the HUD's buttons but the step's own: while the step shows, a touch on them does
    // nothing (the pause panel, over them, keeps its buttons).
    static void CoverHud(Transform step, GameObject own)
    {
        Transform hud = GameObject.Find(Hud.TrimEnd('/')).transform;
        foreach (BoxCollider b in hud.GetComponentsInChildren<BoxCollider>())
        {
            if (b.gameObject == own || b.GetComponent<MonoBehaviour>() == null) continue;
            GameObject cover = Build.Obj("Cover", step);
            Vector3 at = hud.parent.InverseTransformPoint(b.transform.position);
            cover.transform.localPosition = new Vector3(at.x, at.y, -2f);
            cover.AddComponent<BoxCollider>().size = b.size;
        }
    }
}

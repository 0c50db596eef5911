// Scene 0, "Loading": the device language, nine tips (one shown at random), then the load of scene 1.
using UnityEngine;

public static class Scene0
{
    public static void Build()
    {
        DeviceISO di = Make.Add<DeviceISO>("DeviceISO", null);
        NextScene ns = Make.Add<NextScene>("NextScene", null);
        ns.di = di;
        Transform ui = Make.Go("UI Root", null).transform;
        // Nine slots, filled in order from Tip 1 to Tip 9.
        ns.tipTransform = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            Tip tip = Make.Add<Tip>("Tip " + (i + 1), ui);
            // Each language gets its own disabled Title and Des labels, but title and des are
            // overwritten on every pass, so they end on the last code in Make.Langs, "en".
            foreach (string code in Make.Langs)
            {
                Transform t = Make.Go(code, tip.transform).transform;
                tip.title = Make.Label("Title", t, false);
                tip.des = Make.Label("Des", t, false);
            }
            ns.tipTransform[i] = tip.transform;
        }
        Make.Add<GlobalData>("GlobalData", null);
        // The opps component goes on Tip 1's title, which is that "en" label.
        UILabel ul = ns.tipTransform[0].GetComponent<Tip>().title;
        ul.gameObject.AddComponent<opps>().ul = ul;
        Make.Add<Test>("Test", null);
    }
}

// The start: plays the host's part. It points the engine stand-in at the game's Resources,
// instantiates a view, runs frames and prints each active Text with its path.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            UnityHost.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            string view = args.Length > 0 ? args[0] : "MoneyActivity/wealthActivity";
            int frames = args.Length > 1 ? int.Parse(args[1]) : 50;
            // The game's launch: the saved honor, the analytics SDKs and the money activity's state.
            CurrencyManager.Instance.Init();
            DataReportManager.instance.DataReportInit();
            MoneyActivitySave.LoadAll();
            GameObject template = Resources.Load<GameObject>(view);
            if (template == null)
            {
                Console.Error.WriteLine("No view " + view);
                return 1;
            }
            UnityEngine.Object.Instantiate(template);
            UnityHost.RunFrames(frames);
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                Console.WriteLine(PathOf(text.transform) + ": " + text.text);
            return 0;
        }

        static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }
    }
}

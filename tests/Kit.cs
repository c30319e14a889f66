using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the kit as the example does, in a save folder of its own, with every static of
/// the kit and the stand-ins set back to its first value; what it prints is read back.
/// </summary>
public abstract class Kit : IDisposable
{
    static TextWriter console = Console.Out;
    StringWriter output = new StringWriter();
    protected string SaveFolder = Path.Combine(Path.GetTempPath(), "MyAdsTests", Guid.NewGuid().ToString("N"));

    protected Kit()
    {
        Console.SetOut(output);
        Restart();
    }

    static Dictionary<FieldInfo, object> firstValues;

    /// <summary>A new run of the game on the same phone.</summary>
    protected void Restart()
    {
        firstValues ??= new[] { typeof(MyAdsManager).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            // A collection or a service object starts anew; a value, a string or a size is taken back.
            bool fresh = first.Value != null && first.Value.GetType().GetConstructor(Type.EmptyTypes) != null;
            first.Key.SetValue(null, fresh ? Activator.CreateInstance(first.Value.GetType()) : first.Value);
        }
        Host.Start(SaveFolder);
    }

    protected static MyAdsManager Ads => MyAdsManager.myScript;
    protected static MyAdsReadXML Config => MyAdsReadXML.myScript;

    /// <summary>Typed lines, as the example reads them.</summary>
    protected static void Press(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Press(line);
        }
    }

    /// <summary>The config read, then the menu scene up with its first frames run.</summary>
    protected static void ToMenu()
    {
        Press("wait 3", "MyAdsManager.LoadMenu", "wait 2");
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(SaveFolder, true);
    }
}

/*
 * Has a DataProduce component generate the code files for a named data table, then checks that
 * they build. Each fact fills the table with its own fields (two, or none) and calls
 * CreateCodeFile. The helper checks that the editor file was written under the game's Scripts/Data
 * folder. It then compiles the four runtime files into one library with the SDK's own C# compiler
 * and fails with the compiler's output if the build does not succeed.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class DataProduceTests
{
    [Fact]
    public void CreateCodeFileWritesATwoColumnTableWhoseClassesCompileAgainstTheGame()
    {
        Produce("ProduceSample", new DataStruct { DataName = "ID", Note = "编号", Type = DataTypeName.Int_Type }, new DataStruct { DataName = "Name", Note = "名字", Type = DataTypeName.String_Type });
    }

    [Fact]
    public void CreateCodeFileWritesATableWithNoFieldsWhoseClassesCompileAgainstTheGame()
    {
        Produce("ProduceEmpty");
    }

    static void Produce(string name, params DataStruct[] fields)
    {
        DataProduce produce = new GameObject("DataProduce").AddComponent<DataProduce>();
        produce.DataName = name;
        produce.List.AddRange(fields);
        produce.CreateCodeFile();
        // The component is only needed to generate the files, so it is destroyed before any file
        // is checked.
        Object.Destroy(produce.gameObject);

        string dir = Path.Combine(Application.dataPath, "Scripts/Data/" + name);
        Assert.True(File.Exists(Path.Combine(dir, "Editor/TD_" + name + "DataManageEditor.cs")));
        string[] files = { "TD_" + name + "Data.cs", "TD_" + name + "DataManage.cs", "TD_" + name + "DataManage_Import.cs", "TD_" + name + "DataManage_Export.cs" };

        // The SDK's own C# compiler, against the game's assemblies and the running framework's.
        string runtime = RuntimeEnvironment.GetRuntimeDirectory();
        // The runtime directory is a versioned folder inside shared/Microsoft.NETCore.App, so
        // going up three levels reaches the dotnet install root, which holds both the sdk folder
        // and the dotnet host.
        string root = Path.GetFullPath(Path.Combine(runtime, "../../.."));
        // Last with File.Exists picks the last SDK directory, in listing order, that has a Roslyn
        // csc.dll. If there is none, Last throws and the test fails there.
        string csc = Directory.GetDirectories(Path.Combine(root, "sdk")).Select(sdk => Path.Combine(sdk, "Roslyn/bincore/csc.dll")).Last(File.Exists);
        // The references are every framework assembly plus the assemblies that define GameLogic
        // and GameObject. Each one is quoted so that paths with spaces stay a single argument.
        string references = string.Join(" ", Directory.GetFiles(runtime, "*.dll").Concat(new[] { typeof(GameLogic).Assembly.Location, typeof(GameObject).Assembly.Location }).Select(r => "\"-r:" + r + "\""));
        ProcessStartInfo start = new ProcessStartInfo(Path.Combine(root, "dotnet"), "\"" + csc + "\" -nologo -t:library \"-out:" + Path.Combine(dir, "Sample.dll") + "\" " + references + " " + string.Join(" ", files.Select(f => "\"" + Path.Combine(dir, f) + "\"")));
        start.RedirectStandardOutput = true;
        Process compile = Process.Start(start);
        // Standard output is read to the end before waiting. Waiting first could stall once the
        // redirected pipe's buffer filled with compiler messages.
        string output = compile.StandardOutput.ReadToEnd();
        compile.WaitForExit();
        // The compiler's captured output becomes the assertion message, so a failed build shows
        // its errors.
        Assert.True(compile.ExitCode == 0, output);
    }
}

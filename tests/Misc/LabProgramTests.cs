using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class LabProgramTests
    {
        static void Var(string name, string value)
        {
            LabProgram.BLs.Add(new LabProgram.BL { name = name, strType = "", strNote = "", strValue = value, strInitValue = value, strYpName = "" });
        }

        static string Value(string name) { return LabProgram.BLs[LabProgram.NameToIndex(name)].strValue; }

        [Fact]
        public void TheMainProgramAssignsTheValuesOfItsExpressions()
        {
            LabProgram.Init();
            Var("a", "2");
            Var("b", "3");
            Var("c", "1");
            LabProgram.CXs[0].cxs.Add("c=a*b+(a+b)/5");

            Assert.Equal(1, LabProgram.runcx(0));
            Assert.Equal(7d, double.Parse(Value("c")));
        }

        [Fact]
        public void AFalseConditionSkipsItsBlockAndATrueOneRunsIt()
        {
            LabProgram.Init();
            Var("a", "2");
            Var("x", "1");
            Var("y", "1");
            LabProgram.CXs[0].cxs.AddRange(new[] { "当1(a>5)", "x=10", "<end>当1", "当2(a<5)", "y=20" });

            Assert.Equal(1, LabProgram.runcx(0));
            Assert.Equal("1", Value("x"));
            Assert.Equal("20", Value("y"));
        }

        [Fact]
        public void ATrueConditionRunsItsBlockAndGoesOnPastItsEnd()
        {
            LabProgram.Init();
            Var("a", "2");
            Var("x", "1");
            Var("y", "1");
            LabProgram.CXs[0].cxs.AddRange(new[] { "当1(a<5)", "x=10", "<end>当1", "y=20" });

            Assert.Equal(1, LabProgram.runcx(0));
            Assert.Equal("10", Value("x"));
            Assert.Equal("20", Value("y"));
        }

        [Fact]
        public void AButtonProgramRunsOnItsOwnLinesAndLeavesTheMainProgramAlone()
        {
            LabProgram.Init();
            Var("n", "4");
            int mainLines = LabProgram.CXs.Count;

            Assert.Equal(1, LabProgram.runcx_button(new List<string> { "n=n+1", "n=n*2" }));
            Assert.Equal("10", Value("n"));
            Assert.Equal(mainLines, LabProgram.CXs.Count);
        }

        [Fact]
        public void AnAssignmentToAnUnknownVariableStopsTheProgramAtItsLine()
        {
            LabProgram.Init();
            Var("a", "2");
            LabProgram.CXs[0].cxs.AddRange(new[] { "a=3", "nosuch=1", "a=4" });

            Assert.Equal(0, LabProgram.runcx(0));
            Assert.Equal(LabProgram.CXs[0].cxs.IndexOf("nosuch=1"), LabProgram.errorhs);
            Assert.Equal("3", Value("a"));
        }

        [Fact]
        public void SavedVariablesAndLinesLoadBack()
        {
            LabProgram.Init();
            Var("speed", "1.5");
            LabProgram.CXs[0].cxs.Add("speed=speed*2");
            var stream = new MemoryStream();
            LabProgram.Save(new BinaryWriter(stream));

            LabProgram.Init();
            stream.Position = 0;
            LabProgram.Load(new BinaryReader(stream));

            Assert.Equal("1.5", Value("speed"));
            Assert.Equal(1, LabProgram.runcx(0));
            Assert.Equal("3", Value("speed"));
        }

        [Fact]
        public void ResettingPutsEveryVariableBackToItsInitialValue()
        {
            LabProgram.Init();
            Var("v", "5");
            LabProgram.CXs[0].cxs.Add("v=v+1");
            LabProgram.runcx(0);
            Assert.Equal("6", Value("v"));

            LabProgram.Init_BLs_Value();

            Assert.Equal("5", Value("v"));
        }
    }
}

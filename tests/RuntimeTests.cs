using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Xunit;

/// <summary>The dynamic rules that the compiled scripts rest on.</summary>
public class RuntimeTests
{
    [Fact]
    public void OperatorsWidenMixedNumbersConcatenateStringsAndUseTheOperandsOwnOperator()
    {
        Assert.Equal(2.5f, RuntimeServices.InvokeBinaryOperator("op_Addition", 1, 1.5f));
        Assert.Equal(3, RuntimeServices.InvokeBinaryOperator("op_Division", 7, 2));
        Assert.Equal(0.06f, RuntimeServices.InvokeBinaryOperator("op_Multiply", 0.015f, 4));
        Assert.Equal(true, RuntimeServices.InvokeBinaryOperator("op_GreaterThan", 5.1f, 5));
        Assert.Equal("Player 2", RuntimeServices.InvokeBinaryOperator("op_Addition", "Player ", 2));
        Assert.Equal(new Vector3(1f, 1f, 1f), RuntimeServices.InvokeBinaryOperator("op_Subtraction", new Vector3(2f, 2f, 2f), new Vector3(1f, 1f, 1f)));
    }

    [Fact]
    public void EqualityAndTruthFollowTheScriptLanguage()
    {
        Assert.True(RuntimeServices.EqualityOperator(2, 2f));
        Assert.True(RuntimeServices.EqualityOperator("R", "R"));
        Assert.False(RuntimeServices.EqualityOperator(null, 0));
        Assert.Equal(new[] { false, false, true, true, false }, new[] { null, (object)0, 0.5f, "x", false }.Select(RuntimeServices.ToBool));
    }

    [Fact]
    public void SlicesIndexArraysFromEitherEndAndGrowTheScriptArray()
    {
        Assert.Equal("c", RuntimeServices.GetSlice(new[] { "a", "b", "c" }, string.Empty, new object[] { -1 }));
        Array scores = new Array();
        RuntimeServices.SetSlice(scores, string.Empty, new object[] { 2, 7 });
        Assert.Equal((3, null, 7), (scores.length, scores[0], scores[2]));
        Assert.Equal(3, RuntimeServices.GetProperty("abc", "length"));
    }

    [Fact]
    public void InvokePicksTheOverloadByTheArgumentsRuntimeTypes()
    {
        Assert.Equal(new[] { "<br", "Unassigned", "3" }, UnityRuntimeServices.Invoke("<br>Unassigned>3", "Split", new object[] { '>' }, typeof(MonoBehaviour)));
        Assert.Equal(42, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] { "42" }, typeof(MonoBehaviour)));
        Assert.Throws<System.MissingMethodException>(() => UnityRuntimeServices.Invoke("x", "Split", new object[] { 1.5f }, typeof(MonoBehaviour)));
    }
}

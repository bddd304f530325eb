using System;
using System.Collections.Generic;
using CrmIntegration;
using TcxLexicalParser;
using Xunit;

namespace Tests.CrmIntegration
{
    public class ExpressionEvaluatorTests
    {
        private class Variables : IValueProvider
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>
            {
                ["Number"] = "+4420123",
                ["CallDirection"] = "Inbound",
                ["Enabled"] = true,
                ["DurationTimespan"] = TimeSpan.FromSeconds(150),
                ["ChatMessages"] = "a\r\nb\\c",
                ["Subject"] = "Call from [Number]"
            };

            public bool TryGetValue(string path, out object value) => _values.TryGetValue(path, out value);
        }

        private readonly EscapedExpressionEvaluator _evaluator = new EscapedExpressionEvaluator(new ValueManager(new Variables()), new IntegrationScript());

        [Theory]
        // A template keeps the text outside brackets; a condition compares it.
        [InlineData("[CallDirection]==Inbound", false, "Inbound==Inbound")]
        [InlineData("[CallDirection]==Inbound", true, "True")]
        // == and != bind tighter than ||.
        [InlineData("[Enabled]!=True||[CallDirection]!=Inbound", true, "False")]
        // Nesting, method calls on values, quoted text taken verbatim, arguments converted.
        [InlineData("[[[DurationTimespan].get_TotalMinutes()].ToString(\"F0\")] min", false, "3 min")]
        [InlineData("[[ChatMessages].Replace(\"\r\",\"\").Replace(\"\n\",\"<br/>\").Replace(\"\\\",\"\")]", false, "a<br/>bc")]
        [InlineData("[[Number].Substring(3)]", false, "20123")]
        // IIf evaluates only the branch it picks.
        [InlineData("IIf([Enabled]==True,[CallDirection],\"\")", true, "Inbound")]
        [InlineData("[IIf([CallDirection]!=Inbound,[Missing].Substring(5),[Number])]", false, "+4420123")]
        // One call expands one level: a value's brackets are left for the next pass.
        [InlineData("[Subject]", false, "Call from [Number]")]
        // A variable that no provider has reads as empty.
        [InlineData("<[Missing]>", false, "<>")]
        [InlineData("[Missing]==\"\"", true, "True")]
        public void Evaluates(string expression, bool wholeExpression, string expected) => Assert.Equal(expected, _evaluator.ParseExpression(expression, wholeExpression));

        [Theory]
        [InlineData("[Number", false)]
        [InlineData("[Number] x", true)]
        [InlineData("Unknown(1)", true)]
        public void Malformed(string expression, bool wholeExpression) => Assert.Throws<FormatException>(() => _evaluator.ParseExpression(expression, wholeExpression));
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TcxLexicalParser;

namespace CrmIntegration
{
    /// <summary>
    /// Evaluates template expressions. As a template, text outside brackets is literal and each
    /// [..] is replaced by its value: [Name] reads the variable Name, any other [expression] is
    /// evaluated, e.g. "[[[DurationTimespan].get_TotalMinutes()].ToString("F0")] min". As a whole
    /// expression the text is one expression, e.g. "[Enabled]!=True||[IIf([A]==B,True,False)]==True".
    /// Bare words and "quoted" text are literals, == and != compare text and bind tighter than ||,
    /// IIf(condition,a,b) is built in, other functions go to the custom script, and .Method(args)
    /// calls a method of the value. Values are not scanned again, so one call expands one level.
    /// </summary>
    internal class EscapedExpressionEvaluator
    {
        private readonly IValueManager _defaultManager;
        private readonly ICustomScript _customScript;

        public EscapedExpressionEvaluator(IValueManager defaultManager, ICustomScript customScript)
        {
            _defaultManager = defaultManager;
            _customScript = customScript;
        }

        public string ParseExpression(string expression, bool wholeExpression)
        {
            return ParseExpression(expression, wholeExpression, null);
        }

        /// <summary>
        /// A null manager means the default one, null text gives "". Conditions give "True" or
        /// "False".
        /// </summary>
        public string ParseExpression(string expression, bool wholeExpression, IValueManager manager)
        {
            var parser = new Parser(expression ?? "", manager ?? _defaultManager, _customScript);
            return wholeExpression ? parser.Whole() : parser.Template();
        }

        /// <summary>
        /// Recursive descent over one text; each rule returns the evaluation as a function, so IIf
        /// and || evaluate only what they need.
        /// </summary>
        private class Parser
        {
            private static readonly string[] Operators = { "==", "!=", "||" };
            private const string Delimiters = "[](),\"";

            private readonly string _text;
            private readonly IValueManager _manager;
            private readonly ICustomScript _customScript;
            private int _pos;

            public Parser(string text, IValueManager manager, ICustomScript customScript)
            {
                _text = text;
                _manager = manager;
                _customScript = customScript;
            }

            public string Template()
            {
                var result = new StringBuilder();
                while (_pos < _text.Length)
                {
                    if (_text[_pos] == '[')
                        result.Append(ToText(Bracket()()));
                    else
                        result.Append(_text[_pos++]);
                }
                return result.ToString();
            }

            public string Whole()
            {
                var expression = Or();
                SkipSpaces();
                if (_pos < _text.Length)
                    throw Error("end of expression");
                return ToText(expression());
            }

            private Func<object> Or()
            {
                var left = Comparison();
                while (Take("||"))
                {
                    var first = left;
                    var second = Comparison();
                    left = () => IsTrue(first()) || IsTrue(second());
                }
                return left;
            }

            private Func<object> Comparison()
            {
                var left = Postfix();
                if (Take("=="))
                {
                    var right = Postfix();
                    return () => ToText(left()) == ToText(right());
                }
                if (Take("!="))
                {
                    var right = Postfix();
                    return () => ToText(left()) != ToText(right());
                }
                return left;
            }

            private Func<object> Postfix()
            {
                var target = Primary();
                while (Take("."))
                {
                    var value = target;
                    var name = Word();
                    var args = Arguments();
                    target = () => CallMethod(value(), name, args.Select(a => a()).ToArray());
                }
                return target;
            }

            private Func<object> Primary()
            {
                SkipSpaces();
                if (At("["))
                    return Bracket();
                if (Take("\""))
                {
                    var end = _text.IndexOf('"', _pos);
                    if (end < 0)
                        throw Error("closing \"");
                    var literal = _text.Substring(_pos, end - _pos);
                    _pos = end + 1;
                    return () => literal;
                }

                var word = Word();
                if (!At("("))
                    return () => word;
                var args = Arguments();
                if (word == "IIf")
                {
                    if (args.Count != 3)
                        throw Error("IIf(condition,a,b)");
                    return () => IsTrue(args[0]()) ? args[1]() : args[2]();
                }
                if (!_customScript.HasMethod(word))
                    throw Error($"a known function instead of '{word}'");
                return () => _customScript.Execute(word, args.Select(a => a()).ToList());
            }

            /// <summary>
            /// [Name] with a bare word inside reads that variable; any other content is an
            /// expression.
            /// </summary>
            private Func<object> Bracket()
            {
                _pos++;
                var start = _pos;
                var name = Word();
                if (Take("]"))
                    return () => _manager.GetByPath(name);

                _pos = start;
                var expression = Or();
                if (!Take("]"))
                    throw Error("]");
                return expression;
            }

            private List<Func<object>> Arguments()
            {
                var args = new List<Func<object>>();
                if (!Take("("))
                    throw Error("(");
                if (Take(")"))
                    return args;
                do
                {
                    args.Add(Or());
                }
                while (Take(","));
                if (!Take(")"))
                    throw Error(")");
                return args;
            }

            /// <summary>
            /// Text up to a delimiter or an operator, trimmed; it may hold spaces and dots.
            /// </summary>
            private string Word()
            {
                var start = _pos;
                while (_pos < _text.Length && Delimiters.IndexOf(_text[_pos]) < 0 && !Operators.Any(AtText))
                    _pos++;
                return _text.Substring(start, _pos - start).Trim();
            }

            private void SkipSpaces()
            {
                while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                    _pos++;
            }

            private bool AtText(string text)
            {
                return string.CompareOrdinal(_text, _pos, text, 0, text.Length) == 0;
            }

            private bool At(string text)
            {
                SkipSpaces();
                return AtText(text);
            }

            private bool Take(string text)
            {
                if (!At(text))
                    return false;
                _pos += text.Length;
                return true;
            }

            private Exception Error(string expected)
            {
                return new FormatException($"Expression '{_text}': {expected} expected at position {_pos}.");
            }
        }

        private static string ToText(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static bool IsTrue(object value)
        {
            return bool.TryParse(ToText(value), out var result) && result;
        }

        /// <summary>
        /// Calls the first public instance method with that name and argument count whose
        /// parameters take the arguments, as they are or converted (e.g. "3" for an int). A
        /// missing value is called as empty text.
        /// </summary>
        private static object CallMethod(object target, string name, object[] args)
        {
            target = target ?? "";
            var methods = target.GetType().GetMethods()
                .Where(m => !m.IsStatic && m.Name == name && m.GetParameters().Length == args.Length);
            foreach (var method in methods)
            {
                object[] converted;
                try
                {
                    converted = method.GetParameters()
                        .Select(p => p.ParameterType.IsInstanceOfType(args[p.Position]) ? args[p.Position] : Convert.ChangeType(args[p.Position], p.ParameterType, CultureInfo.InvariantCulture))
                        .ToArray();
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
                {
                    continue;
                }
                return method.Invoke(target, converted);
            }
            throw new MissingMethodException(target.GetType().FullName, name);
        }
    }
}

/*
 * Defines two ScenarioProcessorBase subclasses that differ only in how they fill Result after a
 * scenario runs. ResultVariableScenarioProcessor evaluates each scenario output expression and
 * keeps the value of outputs typed Result, while FullResponseScenarioProcessor copies the base
 * class's full response. Both extend the value manager with the scenario's variables so that later
 * expressions can use them.
 */
using System;
using LoggerNet;
using Npgsql;
using TcxLexicalParser;
using System.Data.Common;
using System.Net.Http;

namespace CrmIntegration
{
	internal class ResultVariableScenarioProcessor : ScenarioProcessorBase
	{
		public ResultVariableScenarioProcessor(
			ProcessingContext context,
			IHttpClientProvider httpClientProvider,
			ISQLClientFactory sqlClientFactory,
			INoSQLClientFactory noSqlClientFactory,
			IValueManager valueManager)
			:base(context, httpClientProvider, sqlClientFactory, noSqlClientFactory, valueManager)
		{ }

		private string _result;

		public string Result
		{
			get { return _result; }
		}

		protected override void ProcessFinalResult(ProtocolScenario scenario, IValueManager valueManager)
		{
			foreach (var output in scenario.Outputs.Items)
			{
				string value = output.Value;
				// Passes gives how many times the value is evaluated: with Passes = 2, the output
				// of the first evaluation is parsed again. Zero or a negative value still gives
				// one pass.
				int passCount = output.Passes > 0 ? output.Passes : 1;
				while (passCount-- > 0)
					value = _context.ExpressionEvaluator.ParseExpression(value, false, valueManager);

                OutputType type;
                // Every output is evaluated, but only those whose OutputType parses to Result are
                // kept; a later Result output overwrites an earlier one, and Result stays null
                // when there are none.
                if (Enum.TryParse(output.OutputType, out type) && type == OutputType.Result)
					_result = value;
			}
		}

		protected override IValueManager ProcessValueManager(IValueManager valueManager, VariablesProvider valueProvider)
		{
			return valueManager.With(valueProvider);
		}
	}

	internal class FullResponseScenarioProcessor : ScenarioProcessorBase
	{
		public FullResponseScenarioProcessor(
			ProcessingContext context,
			IHttpClientProvider httpClientProvider,
			ISQLClientFactory sqlClientFactory,
			INoSQLClientFactory noSqlClientFactory,
			IValueManager valueManager)
			:base(context, httpClientProvider, sqlClientFactory, noSqlClientFactory, valueManager)
		{ }

		private string _result;

		public string Result
		{
			get { return _result; }
		}

		protected override void ProcessFinalResult(ProtocolScenario scenario, IValueManager valueManager)
		{
			// Ignores the scenario's outputs and exposes the raw response the base class recorded.
			_result = _fullResponse;
		}

		protected override IValueManager ProcessValueManager(IValueManager valueManager, VariablesProvider valueProvider)
		{
			return valueManager.With(valueProvider);
		}
	}
}

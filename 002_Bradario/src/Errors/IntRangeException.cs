/*
 * Failure and state exceptions whose messages come from the string table; three of them also keep
 * the two values they were given.
 */
using App.Engine.Model;
using Collections;
using StringTables;

namespace Errors
{
	public sealed class IntRangeException : FailureException
	{
		public readonly int Low;

		public readonly int High;

		public IntRangeException(int current, int required)
			: base(StringTable.GetCachedString504())
		{
			// Low gets the current value and High the required one, in the order they are passed.
			Low = current;
			High = required;
		}
	}

	public sealed class EmptyStateException : StateException
	{
		public EmptyStateException()
			: base(StringTable.GetString1224())
		{
		}
	}

	public sealed class ValueRangeException : FailureException
	{
		public readonly CoinAmount Minimum;

		public readonly CoinAmount Maximum;

		public ValueRangeException(CoinAmount current, CoinAmount required)
			: base(StringTable.GetString1223())
		{
			// Minimum stores the current amount and Maximum the required one.
			Minimum = current;
			Maximum = required;
		}
	}

	public sealed class CountException : FailureException
	{
		public readonly int Expected;

		public readonly int Actual;

		public CountException(int current, int required)
			: base(StringTable.GetCachedString508())
		{
			// Expected stores current and Actual stores required, as passed.
			Expected = current;
			Actual = required;
		}
	}
}

using System;

namespace Telmebex.Most.Background
{
	/// <summary>
	/// A model whose state changes are announced; setting the same state is silent.
	/// </summary>
	public class Stateful<TStates> where TStates : struct, Enum
	{
		private TStates state;

		public event EventHandler<TStates> StateChanged;

		public TStates State
		{
			get { return state; }
			set
			{
				if (!state.Equals(value))
				{
					state = value;
					StateChanged?.Invoke(this, value);
				}
			}
		}
	}
}

/*
 * Mutable holder for a single integer point amount.
 */
namespace CthulhuDomain
{
	public class Score
	{
		public Score(int amount)
		{
			this.Amount = amount;
		}

		public int Amount { get; set; }
	}
}

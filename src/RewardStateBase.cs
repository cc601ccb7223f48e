using UnityEngine;

/// <summary>
/// Reward state base.
/// </summary>
public abstract class RewardStateBase : StateBase<SUIMStateConstants>
{
		/// <summary>
		/// Holds the StageUIManager that reward states drive.
		/// </summary>
		protected StageUIManager _selector;
		
		public RewardStateBase (StageUIManager selector)
		{
				_selector = selector;
		}
}

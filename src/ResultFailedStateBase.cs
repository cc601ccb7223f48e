/// <summary>
/// Base for failed-result states, holding the ResultFailed panel they drive.
/// </summary>
public abstract class ResultFailedStateBase : StateBase<ResultFailedState>
{
		protected ResultFailed _resultFailed;

		public ResultFailedStateBase (ResultFailed resultFailed)
		{ 
			_resultFailed = resultFailed;
		}
}

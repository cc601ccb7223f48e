/// <summary>
/// Base for success-result states, holding the ResultSuccess panel they drive.
/// </summary>
public abstract class ResultSuccessStateBase : StateBase<ResultSuccessStateConstants>
{
		protected ResultSuccess _resultSuccess;

		public ResultSuccessStateBase (ResultSuccess resultSuccess)
		{ 
			_resultSuccess = resultSuccess;
		}
}

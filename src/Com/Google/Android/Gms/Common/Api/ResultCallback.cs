namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Every pending-result type exposes its status here.
    /// </summary>
    public interface Result
    {
        Status getStatus();
    }

    /// <summary>
    /// The interface for a callback which is associated with a pending result.
    /// </summary>
    public interface ResultCallback<R>
        where R : Result
    {
        void onResult(R result);
    }
}

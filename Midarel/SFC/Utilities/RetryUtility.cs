/*
 * Runs an action up to maxRetry times, logging each failure and blocking for waitTime milliseconds
 * between attempts; the last failure is rethrown.
 */
using System;
using System.Threading.Tasks;

namespace Midarel.SFC.Utilities
{
    public class RetryUtility
    {
        public static void Retry(Action action, int maxRetry = 3, int waitTime = 1000)
        {
            int i = 0;
            // With maxRetry of 0 or less, the action never runs and no exception is raised.
            while (i < maxRetry)
            {
                try
                {
                    action.Invoke();
                    break;
                }
                catch (Exception e)
                {
                    Common.Trace.Write(e, true);
                    i++;

                    if (i < maxRetry)
                    {
                        Task.Delay(waitTime).Wait();
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }
    }
}

/*
 * Runs background methods on thread-pool threads and marshals view updates back to the UI thread.
 * BeginInvoke records the method as running, queues it, reports any exception to the error
 * callback and clears the record when it ends. IsRunning lets callers check that record, and
 * CallView blocks the worker until the UI thread has run the view method.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace O.Common.Thread
{
    /// <summary>
    /// 后台方法的调用上下文
    /// </summary>
    public class AsyncContext
    {
    }

    /// <summary>
    /// 异步调用管理:方法在工作线程上执行,结果经 CallView 回到界面线程
    /// </summary>
    public class AsyncManager
    {
        private readonly Action<Exception> _onError;
        private readonly SynchronizationContext _uiContext;
        private readonly HashSet<Delegate> _running = new HashSet<Delegate>();

        /// <summary>
        /// 界面线程为创建本对象时的同步上下文
        /// </summary>
        public AsyncManager(Action<Exception> onError)
        {
            _onError = onError;
            // Without a current context, as off the UI thread, the base SynchronizationContext is
            // used and CallView runs inline on the worker.
            _uiContext = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        public bool IsRunning(Action<AsyncContext> method)
        {
            return IsRunningCore(method);
        }

        public bool IsRunning<T>(Action<AsyncContext, T> method)
        {
            return IsRunningCore(method);
        }

        public void BeginInvoke(Action<AsyncContext> method)
        {
            // The caller's delegate is the running key, so IsRunning must be asked with an equal
            // delegate, such as one for the same method and target.
            Start(method, context => method(context));
        }

        public void BeginInvoke<T>(Action<AsyncContext, T> method, T arg)
        {
            Start(method, context => method(context, arg));
        }

        /// <summary>
        /// 在界面线程上执行视图方法,执行完毕才返回
        /// </summary>
        public void CallView<T>(Action<T> viewMethod, T arg)
        {
            _uiContext.Send(state => viewMethod(arg), null);
        }

        private bool IsRunningCore(Delegate method)
        {
            lock (_running)
            {
                return _running.Contains(method);
            }
        }

        private void Start(Delegate key, Action<AsyncContext> body)
        {
            lock (_running)
            {
                _running.Add(key);
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    body(new AsyncContext());
                }
                catch (Exception ex)
                {
                    // Errors are reported on the worker thread; a null callback drops them.
                    _onError?.Invoke(ex);
                }
                finally
                {
                    lock (_running)
                    {
                        _running.Remove(key);
                    }
                }
            });
        }
    }
}

/*
 * A process-wide service registry keyed by type, with a console warning logger and the session
 * contract. Program.Register fills the registry at start-up, and callers then fetch services by
 * type, with a lock around every access.
 */
using System;
using System.Collections.Generic;

namespace O.Common.GlobalContext
{
    /// <summary>
    /// 全局服务定位:启动时登记各服务实例,界面与数据层按类型取用
    /// </summary>
    public static class GContext
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        /// <summary>
        /// 登记服务实例(同类型再次登记时替换)
        /// </summary>
        public static void Set<T>(T service)
        {
            lock (_services)
            {
                // The key is the compile-time T, not the object's runtime type:
                // Set<IAppSession>(server) can only be read back with Get<IAppSession>().
                _services[typeof(T)] = service;
            }
        }

        /// <summary>
        /// 取已登记的服务实例
        /// </summary>
        public static T Get<T>()
        {
            lock (_services)
            {
                object service;
                if (!_services.TryGetValue(typeof(T), out service))
                {
                    // Fetching before registration fails with the full type name rather than
                    // returning null.
                    throw new InvalidOperationException("服务未登记: " + typeof(T).FullName);
                }
                return (T)service;
            }
        }
    }

    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILogManager
    {
        void LogMenu_Warn(string source, string message);
    }

    /// <summary>
    /// 日志:警告写到控制台错误输出
    /// </summary>
    public class LogManager : ILogManager
    {
        public void LogMenu_Warn(string source, string message)
        {
            // Writes a timestamp to the second, then [WARN], the source and the message.
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} [WARN] {1}: {2}", DateTime.Now, source, message);
        }
    }

    /// <summary>
    /// 登录会话
    /// </summary>
    public interface IAppSession
    {
        /// <summary>
        /// 当前登录的公司编号
        /// </summary>
        int CompanyId { get; }
    }
}

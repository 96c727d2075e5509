/*
 * Static entry point that registers the person repository and hands out a single shared local face
 * engine.
 */
namespace Velraren.SignIn.LocalFaceEngine
{
    /// <summary>
    /// 访问“人脸识别仓储”和“人脸单例實例”
    /// </summary>
    public static class LocalFaceEngineVisitor
    {
        private static readonly object Locker = new object();

        /// <summary>
        /// 注册个人仓储
        /// </summary>
        /// <param name="repository"></param>
        public static void RegistRepository(ILocalPersonRepository repository)
        {
            LocalPersonRepositoryVisitor.RegistRepository(repository);
            // The flag follows the latest registration: it is true after a non-null repository and
            // false after null.
            IsUsedLocalInProcessFaceEngine = repository != null;
        }

        /// <summary>
        /// 是否使用過人員仓储
        /// </summary>
        public static bool IsUsedLocalInProcessFaceEngine { get; private set; }

        private static ILocalFaceEngine DefaultLocalFaceEngine { get; set; }

        public static ILocalFaceEngine GetLocalFaceEngine()
        {
            // Double-checked locking: the outer check skips the lock once the engine exists, and
            // the inner one stops two threads from both constructing it.
            if (DefaultLocalFaceEngine == null)
            {
                lock (Locker)
                {
                    if (DefaultLocalFaceEngine == null)
                    {
                        DefaultLocalFaceEngine = new SignInLocalFaceEngine();
                    }
                }
            }
            return DefaultLocalFaceEngine;
        }
    }
}

/*
 * Holds the person repository registered for this process and supplies it on request, or a
 * JSON-file repository when none is registered.
 */
using System;
using Velraren.SignIn.LocalFaceEngine.Models;

namespace Velraren.SignIn.LocalFaceEngine
{
    /// <summary>
    /// 受进程限制，所以都无法传播
    /// </summary>
    /// 创建客户端类型的服务
    static class LocalPersonRepositoryVisitor
    {
        private static ILocalPersonRepository PersonRepository { get; set; }

        public static void RegistRepository(ILocalPersonRepository repository)
        {
            // Registering the same instance again is a no-op and raises no event. Any other value,
            // null included, replaces the stored one and notifies subscribers with a null sender.
            if (ReferenceEquals(repository, PersonRepository))
                return;
            PersonRepository = repository;
            RepositoryChanged?.Invoke(null, new EventArgs());
        }

        internal static event EventHandler RepositoryChanged;

        internal static ILocalPersonRepository GetLocalPersonRepository()
        {
            // Without a registration, each call builds a new JSON-file repository.
            if (PersonRepository != null)
                return PersonRepository;
            // 默认使用Json文件库实现
            return new JsonFileLocalPersonRepository();
        }
    }
}

/*
 * Holds the data for one sign-in result view, plus a process-wide cache that hands such models
 * over by id. A producer stores a model with AddOrUpdate and passes on the id it gets back. The
 * consumer claims the model once with TryGetAndRemove, and after that the id no longer resolves.
 * Both operations lock the same dictionary, so they can run on different threads.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.ExternalScreen.Classes
{
    /// <summary>
    /// 签到结果信息
    /// </summary>
    public class SignInResultHtmlViewModel
    {
        /// <summary>
        /// Cache key. AddOrUpdate fills it with a new GUID when it is empty.
        /// </summary>
        public string Id { get; set; }
        public CLEventUserJoin Join { get; set; }

        /// <summary>
        /// 是否重复签到
        /// </summary>
        public bool IsRepeat { get; set; }

        /// <summary>
        /// 签到状态标题
        /// </summary>
        public string SignInStatusTitle { get; set; }

        /// <summary>
        /// 签到状态标题颜色
        /// </summary>
        public string SignInStatusForeColor { get; set; }

        /// <summary>
        /// 是否可以打印
        /// </summary>
        public bool CanPrint { get; set; }

        /// <summary>
        /// 与会人额外信息
        /// </summary>
        public List<CLEventUserJoinField> Fields { get; set; }

        /// <summary>
        /// 需要隐藏的字段
        /// </summary>
        public List<string> HideFieldNames { get; set; }
    }

    /// <summary>
    /// 签到结果视图模型缓存信息
    /// </summary>
    public class SignInResultViewModelCache
    {
        /// <summary>
        /// The constructor is private, so this is the only instance.
        /// </summary>
        public static readonly SignInResultViewModelCache DefaultCache = new SignInResultViewModelCache();

        private readonly IDictionary<string, SignInResultHtmlViewModel> _cacheModels = new Dictionary<string, SignInResultHtmlViewModel>();
        private SignInResultViewModelCache()
        {
        }

        /// <summary>
        /// 缓存或更新
        /// </summary>
        public string AddOrUpdate(SignInResultHtmlViewModel model)
        {
            if(model == null )
                throw new ArgumentNullException(nameof(model));
            lock (_cacheModels)
            {
                // A model that already has an id replaces the entry stored under that id; no
                // second entry is added.
                if (string.IsNullOrEmpty(model.Id))
                    model.Id = Guid.NewGuid().ToString();
                _cacheModels[model.Id] = model;
                return model.Id;
            }
        }

        /// <summary>
        /// 尝试获取并移除加载的模型数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool TryGetAndRemove(string id, out SignInResultHtmlViewModel model)
        {
            lock (_cacheModels)
            {
                model = null;
                // A second call with the same id returns false with model set to null. A null id
                // throws from the dictionary.
                if(_cacheModels.ContainsKey(id))
                {
                    model = _cacheModels[id];
                    _cacheModels.Remove(id);
                    return true;
                }
                return false;
            }
        }
    }
}

/*
 * Maps tag names to HTML generators and keeps one instance per tag and edit flag in one shared
 * factory. GetHtmlGenerator is the public entry point. It hands off to the private instance, which
 * builds a generator the first time a key is asked for and returns the stored one after that.
 */
using System.Collections.Generic;

namespace SignIn.SelfService.Core.Templates.Generators
{
    /// <summary>
    /// Html构建器工厂类
    /// </summary>
    public class HtmlGeneratorFactory
    {
        /// <summary>
        /// Single shared instance; the private constructor makes every lookup go through this
        /// cache.
        /// </summary>
        private static readonly HtmlGeneratorFactory DefaultFactory=new HtmlGeneratorFactory();

        private readonly IDictionary<string,IHtmlGenerator> _cachedHtmlGenerators=new Dictionary<string, IHtmlGenerator>(); 

        private HtmlGeneratorFactory()
        {
            
        }

        private IHtmlGenerator GetAndCacheHtmlGenerator(string htmlTag,bool isEdit=false)
        {
            if (!string.IsNullOrEmpty(htmlTag))
            {
                // The key joins tag and flag, e.g. "body|True". Only the body generator uses the
                // flag, but every tag gets a separate entry for each flag value.
                var cacheKey = string.Format("{0}|{1}", htmlTag, isEdit);
                if (_cachedHtmlGenerators.ContainsKey(cacheKey))
                {
                    return _cachedHtmlGenerators[cacheKey];
                }
                IHtmlGenerator generator = null;
                // Matching is exact and case-sensitive. A tag that is not listed leaves generator
                // null, and that null is cached and returned on later calls as well.
                switch (htmlTag)
                {
                    case "html":
                        {
                            generator = new HtmlViewGenerator();
                            break;
                        }
                    case "body":
                        {
                            generator = new HtmlBodyGenerator(isEdit);
                            break;
                        }
                    case "div":
                        {
                            generator = new HtmlDivGenrator();
                            break;
                        }
                    case "img":
                        {
                            generator = new HtmlImageGenerator();
                            break;
                        }
                    case "template":
                        {
                            generator = new TemplateHtmlPartGenerator();
                            break;
                        }
                    case "contentinfo":
                        {
                            generator = new ContentInfoPartGenerator();
                            break;
                        }
                    // The divimg and divfield generators report the tag names div and divfield,
                    // and those names decide which CSS generator they use.
                    case "divimg":
                        {
                            generator = new HtmlDivImageGenerator();
                            break;
                        }
                    case "divfield":
                        {
                            generator = new HtmlFieldGenerator();
                            break;
                        }
                }
                _cachedHtmlGenerators.Add(cacheKey, generator);
                return generator;
            }
            // A null or empty tag returns null without touching the cache.
            return null;
        }

        public static IHtmlGenerator GetHtmlGenerator(string htmlTag,bool isEdit=false)
        {
            return DefaultFactory.GetAndCacheHtmlGenerator(htmlTag,isEdit);
        } 
    }
}

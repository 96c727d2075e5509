/*
 * Maps an HTML tag name to a CSS generator. One generator per tag name is kept in a cache owned by
 * a single private instance and reached through the static GetCssGenerator.
 */
using System.Collections.Generic;

namespace SignIn.SelfService.Core.Templates.CssGenerators
{
    public sealed class CssGeneratorFactory
    {
        private static readonly CssGeneratorFactory DefaultFactory = new CssGeneratorFactory();

        private readonly IDictionary<string, ICssGenerator> _cachedCssGenerators =
            new Dictionary<string, ICssGenerator>();

        private CssGeneratorFactory()
        {
        }

        private ICssGenerator GetAndCacheCssGenerator(string htmlTag)
        {
            // A null or empty tag gets null rather than a generator.
            if (!string.IsNullOrEmpty(htmlTag))
            {
                // Lookup is case-sensitive, so "Body" and "body" are separate keys and "Body"
                // falls to the default generator.
                if (_cachedCssGenerators.ContainsKey(htmlTag)) return _cachedCssGenerators[htmlTag];
                ICssGenerator cssGenerator = null;
                switch (htmlTag)
                {
                    case "body":
                        cssGenerator = new BodyCssGenerator();
                        break;
                    case "div":
                    // "div", "divimg" and "divfield" share the div styling, but each tag caches
                    // its own instance.
                    case "divimg":
                    case "divfield":
                        cssGenerator = new DivCssGenerator();
                        break;
                    case "contentinfo":
                        cssGenerator = new ContentInfoCssGenerator();
                        break;
                    default:
                        cssGenerator = new DefaultCssGenerator();
                        break;
                }
                _cachedCssGenerators.Add(htmlTag, cssGenerator);
                return cssGenerator;
            }
            return null;
        }

        public static ICssGenerator GetCssGenerator(string htmlTag)
        {
            return DefaultFactory.GetAndCacheCssGenerator(htmlTag);
        }
    }
}

// Stand-in for AvalonEdit's HighlightingManager and IHighlightingDefinition: a registry of
// highlighting definitions by name. The stand-in editor draws no colours.
using System.Collections.Generic;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
    }

    public class HighlightingManager
    {
        private readonly Dictionary<string, IHighlightingDefinition> _definitions = new Dictionary<string, IHighlightingDefinition>();

        public static HighlightingManager Instance { get; } = new HighlightingManager();

        /// <summary>
        /// Registers a definition under a name, replacing any registered under it before.
        /// </summary>
        public void RegisterHighlighting(string name, IHighlightingDefinition highlighting)
        {
            _definitions[name] = highlighting;
        }

        /// <summary>
        /// Returns the definition registered under the name, else null.
        /// </summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            IHighlightingDefinition highlighting;
            return _definitions.TryGetValue(name, out highlighting) ? highlighting : null;
        }
    }
}

using System.Text;

namespace Happy.Tools.Developing.Generator.Templates
{
    /// <summary>
    /// What the T4 runtime template base class gives Queries: the text being generated and Write.
    /// </summary>
    public abstract class QueriesBase
    {
        private readonly StringBuilder _generationEnvironment = new StringBuilder();

        protected StringBuilder GenerationEnvironment
        {
            get { return _generationEnvironment; }
        }

        public void Write(string textToAppend)
        {
            _generationEnvironment.Append(textToAppend);
        }
    }
}

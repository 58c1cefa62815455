/*
 * Implements ICommand as a holder for a settable string plus a StringBuilder created once per
 * instance.
 */
namespace Happy.OSGI.Demo.Commands
{
    using System.Text;
    
    using Happy.Commands;

    public sealed class TestCommand : ICommand
    {
        #region Constructors

        public TestCommand()
        {
            // The property's setter is private and this is its only assignment, so Outer is never
            // null after construction.
            this.Outer = new StringBuilder();
        }

        #endregion

        #region Properties

        public string Message { get; set; }
        public StringBuilder Outer { get; private set; }

        #endregion
    }
}

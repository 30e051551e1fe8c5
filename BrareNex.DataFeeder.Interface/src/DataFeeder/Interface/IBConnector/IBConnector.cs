/*
 * Keeps one process-wide IIBConnector in a static slot, null until some code assigns it.
 */
namespace BrareNex.DataFeeder.Interface.IBConnector
{
    public class IBConnector
    {
        private static IIBConnector _connector;

        public static IIBConnector Connector
        {
            get { return _connector; }
            set { _connector = value; }
        }
    }
}

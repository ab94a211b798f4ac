/*
 * LorraniaContentControl subtype that adds no behaviour of its own.
 */
namespace Lorrania.Controls
{
    public class LorraniaIntegerContentControl : LorraniaContentControl
    {
        public LorraniaIntegerContentControl():base()
        {
        }
    }
}

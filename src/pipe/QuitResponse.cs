/*
 * A pipe response with a 4096 buffer whose reply is one integer, read and discarded.
 */
namespace ForexSimulatorMT5.pipe {
    public class QuitResponse : PipeResponse {

        public QuitResponse() : base(4096) { }

        public void Receive() {
            ReadInt();
        }
    }
}

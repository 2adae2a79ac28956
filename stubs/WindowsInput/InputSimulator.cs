// Stands in for the InputSimulator library (WindowsInput): the entry point that hands out the keyboard.
namespace WindowsInput
{
    public class InputSimulator
    {
        private readonly KeyboardSimulator keyboard = new KeyboardSimulator();

        public KeyboardSimulator Keyboard
        {
            get { return keyboard; }
        }
    }
}

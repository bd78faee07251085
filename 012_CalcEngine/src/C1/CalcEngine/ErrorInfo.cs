/*
 * Abstract expression error: Position and Length mark its span, with short and full message text.
 */
namespace C1.CalcEngine
{
    public abstract class ErrorInfo
	{
        protected ErrorInfo()
        {
        }

        public int Length { get; protected set; }
        public int Position { get; protected set; }

        public abstract string FullMessage { get; }

        public abstract string Message { get; }
	}
}

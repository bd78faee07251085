/*
 * Contract for locating the adapter port and sending display and clock commands to an
 * IAlohaClient; the factory returns an instance.
 */
namespace Prisarix.CTI.Interface
{
    public interface IAlohaUtils
    {
        string PortNameAloha { get; set; }
        void GetPortNames();
        void SetNumberDisplayPhone(IAlohaClient cls);
        void SetUnavailableNumberDisplayPhone(IAlohaClient cls);
        void SetClock(IAlohaClient cls);
    }
    public interface IAlohaUtilsFactory
    {
        IAlohaUtils Instance();
    }
}

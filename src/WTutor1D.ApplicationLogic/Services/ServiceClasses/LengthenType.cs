/*
 * Named choices for how a signal is extended when its length changes. A value is selected through
 * ISignalLengthenService.Type.
 */
namespace WTutor1D.ApplicationLogic.Services.ServiceClasses
{
    public enum LengthenType
    {
        Zeros,
        Repeat,
        Mirror
    }
}

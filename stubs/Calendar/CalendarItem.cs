// Stand-in for the Windows Forms calendar control library (namespace System.Windows.Forms.Calendar, not served by any
// registry here): AddAppointment keeps a list of its CalendarItem and uses no member of it.
namespace System.Windows.Forms.Calendar
{
    public class CalendarItem { }
}

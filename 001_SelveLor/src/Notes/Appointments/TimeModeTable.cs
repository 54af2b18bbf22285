namespace SelveLor.Notes.Appointments
{
    /// <summary>Which list the appointment's times grid shows: the clashing bookings or the suggested free slots.</summary>
    public enum TimeModeTable
    {
        conflict,
        suggest
    }
}

namespace SOLNOTEC.SDK.EntityModel
{
    // A property an owner publishes, whatever its value type
    public interface ICPLLCProperty
    {
        // The value as the host reads it
        object Value { get; }

        // Withdraws the property from the host
        void Remove();
    }
}

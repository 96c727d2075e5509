/*
 * Validates an untyped item, naming its checked fields and giving a description.
 */
namespace SignIn.Presenters.ImportV6.DataValidators
{
    public interface IDataValidator
    {
        bool Validate(object data);

        string[] ValidFieldNames { get; }

        string Description { get; }
    }
}

/*
 * One status entry: a type and a code, each with a text description, plus details.
 */
namespace VelriVia
{
    public interface IStatusInformation
    {
        MessageStatusType Type { get; }

        string TypeDescription { get; }
        
        MessageStatusCode Code { get; }
        
        string CodeDescription { get; }
        
        string Details { get; }
    }
}

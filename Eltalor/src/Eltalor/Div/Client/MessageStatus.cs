/*
 * Client-side message states; same members as Reference.MessageStatus, separate type.
 */
namespace Eltalor.Div.Client
{
    public enum MessageStatus { Sent, Delivered, Accepted, Rejected }
}

/*
 * Client-side notification kinds; same members as Reference.NotificationType, separate type.
 */
namespace Eltalor.Div.Client
{
    public enum NotificationType { MessageDelivered, MessageAccepted, MessageRejected }
}

/*
 * Pairs an event id with an instance id and checks whether a given pair matches both parts
 * exactly, whether it comes as an EventInstanceId message or as two strings. ToString joins the
 * two parts with a colon.
 */
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Content.Events
{
    public class EventIdContentModel
    {
        public string EventId { get; }
        public string InstanceId { get; }

        public EventIdContentModel(string eventId, string instanceId)
        {
            EventId = eventId;
            InstanceId = instanceId;
        }

        /// <summary>
        /// Both parts must be equal as strings, and two nulls count as equal.
        /// </summary>
        public bool Accept(EventInstanceId id)
        {
            return EventId == id.eventId && InstanceId == id.instanceId;
        }

        public bool Accept(string eventId, string instanceId)
        {
            return EventId == eventId && InstanceId == instanceId;
        }

        public override string ToString()
        {
            return EventId + ":" + InstanceId;
        }
    }
}

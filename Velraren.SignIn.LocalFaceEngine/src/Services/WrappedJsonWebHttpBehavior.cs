/*
 * Extends WebHttpBehavior so that WCF operations declared with a wrapped request body and two or
 * more parameters get a custom request formatter, while all others keep the base one. The custom
 * formatter handles only JSON requests: it reads each top-level member of the body into the
 * parameter with the same name. Non-JSON requests and every reply go to the base formatter.
 * WrappedJsonWebHttpElement lets configuration create the behaviour.
 */
using System;
using System.Configuration;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Xml;

namespace Velraren.SignIn.LocalFaceEngine.Services
{
    /// <summary>
    /// webHttp behaviour that also reads JSON bodies wrapping several parameters
    /// ({"groupId":..,"personId":..}), which Mono's own formatter cannot do (it reads one).
    /// Set in the config's endpoint behaviour in place of webHttp.
    /// </summary>
    public class WrappedJsonWebHttpBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            var inner = base.GetRequestDispatchFormatter(operationDescription, endpoint);
            var invoke = operationDescription.Behaviors.Find<WebInvokeAttribute>();
            // Operations without WebInvokeAttribute (for example WebGet ones), with a Bare or
            // WrappedResponse body, or with fewer than two body parts keep the base formatter
            // unchanged.
            if (invoke == null || (invoke.BodyStyle != WebMessageBodyStyle.WrappedRequest && invoke.BodyStyle != WebMessageBodyStyle.Wrapped) || operationDescription.Messages[0].Body.Parts.Count < 2)
            {
                return inner;
            }
            return new WrappedJsonRequestFormatter(operationDescription, inner);
        }

        private class WrappedJsonRequestFormatter : IDispatchMessageFormatter
        {
            private readonly OperationDescription _operation;
            private readonly IDispatchMessageFormatter _inner;

            public WrappedJsonRequestFormatter(OperationDescription operation, IDispatchMessageFormatter inner)
            {
                _operation = operation;
                _inner = inner;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                var format = message.Properties[WebBodyFormatMessageProperty.Name] as WebBodyFormatMessageProperty;
                if (format == null || format.Format != WebContentFormat.Json)
                {
                    _inner.DeserializeRequest(message, parameters);
                    return;
                }
                var parts = _operation.Messages[0].Body.Parts;
                // Each parameter first gets its type's default (0, false, null), so a value-type
                // parameter missing from the body still has a value instead of null.
                for (int i = 0; i < parts.Count; i++)
                {
                    parameters[i] = parts[i].Type.IsValueType ? Activator.CreateInstance(parts[i].Type) : null;
                }
                using (var reader = message.GetReaderAtBodyContents())
                {
                    // The WCF JSON reader exposes a JSON object as an element named root with one
                    // child element per member, so {"groupId":"g1","personId":"p1"} reads as root
                    // with children groupId and personId.
                    reader.ReadStartElement("root");
                    // The loop ends at root's closing tag, where MoveToContent returns EndElement.
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        var index = -1;
                        // Names match case-sensitively; if two parts shared a name, the later one
                        // would win.
                        for (int i = 0; i < parts.Count; i++)
                        {
                            if (parts[i].Name == reader.LocalName) index = i;
                        }
                        if (index < 0)
                        {
                            // Skip moves the reader past an unknown member, so the loop advances
                            // instead of reading the same element again.
                            reader.Skip();
                            continue;
                        }
                        // The serializer uses the part name as its root name and checks it against
                        // the element. For "personId":"p1" the string parameter gets "p1", and the
                        // reader ends after that member.
                        parameters[index] = new DataContractJsonSerializer(parts[index].Type, parts[index].Name).ReadObject(reader, true);
                    }
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return _inner.SerializeReply(messageVersion, parameters, result);
            }
        }
    }

    /// <summary>
    /// Config element of WrappedJsonWebHttpBehavior (behaviorExtensions).
    /// </summary>
    public class WrappedJsonWebHttpElement : BehaviorExtensionElement
    {
        /// <summary>
        /// Configuration uses this type to match the extension to its behaviour, and CreateBehavior
        /// gives a new instance on each call.
        /// </summary>
        public override Type BehaviorType
        {
            get { return typeof(WrappedJsonWebHttpBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new WrappedJsonWebHttpBehavior();
        }
    }
}

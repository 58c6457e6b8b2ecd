/*
 * Acts as a SignalR hub, exposed as "messenger", that lets clients join groups, read stored
 * messages and push notifications, which are filtered and sometimes enriched before the shared
 * Messenger broadcasts them. Each incoming payload is JSON text whose NotifyType field picks a
 * branch. A Call notification is forwarded only when a session exists for its extension. Incoming
 * or anonymous calls are first enriched with a corporate profile looked up by caller number. A
 * CreditVoucher notification is forwarded only when the target user, or else the requester, has a
 * session.
 */
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using SignalR.Hubs;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections;

namespace SignalRApp.SignalR.MessengerHub
{
    [HubName("messenger")]
    public class MessengerHub : Hub
    {
        readonly Messenger _messenger;

        /// <summary>
        /// The parameterless constructor binds the hub to the shared Messenger.Instance, so every
        /// hub instance made this way works on the same Messenger.
        /// </summary>
        public MessengerHub()
            : this(Messenger.Instance)
        {
        }

        public MessengerHub(Messenger messenger)
        {
            _messenger = messenger;
        }

        /// <summary>
        /// The group name is used as the client sends it, and BroadCastMessage later targets the
        /// same group name.
        /// </summary>
        public void AddToGroup(string group)
        {
            Groups.Add(Context.ConnectionId, group);
        }

        public IEnumerable<Message> GetAllMessages()
        {
            return _messenger.GetAllMessages();
        }

        public void BroadCastMessage(object message, string group)
        {
            // message.ToString() must yield JSON, and the dynamic accesses below read .Value from
            // each named property, so each one is expected to be present.
            dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(message.ToString());

            string notifyType = obj.NotifyType.Value;

            // Any NotifyType other than Call or CreditVoucher matches neither branch, so nothing
            // is broadcast.
            if (notifyType == TalviNex.En_Notify_Type.Call.ToString())
            {
                Message _obj = new Message();
                _obj.NotifyType = "Call";

                _obj.CallId = obj.CallId.Value;
                _obj.CallerId = obj.CallerId.Value;
                _obj.EventName = obj.EventName.Value;
                _obj.ExtNo = obj.ExtNo.Value;
                _obj.TransferedTo_ExtNo = obj.TransferedTo_ExtNo.Value;
                _obj.EventName = obj.EventName.Value;
                _obj.Profile_CompanyName = "";
                _obj.Profile_PaxName = "";
                if (CommonBL.Is_SessionExits_For_ExtNo(_obj.ExtNo))
                {
                    // Ringing and Connected events forward the original raw payload rather than
                    // the built Message, so they carry no profile fields.
                    if (_obj.EventName == TalviNex.En_CallStatus.Ringing.ToString() || _obj.EventName == TalviNex.En_CallStatus.Connected.ToString())
                    {
                        _messenger.BroadCastMessage(message, group);
                        return;
                        
                    }

                    // Within an existing session, call events other than these four reach no
                    // broadcast and are dropped.
                    if (_obj.EventName == TalviNex.En_CallStatus.Anonymous.ToString() || _obj.EventName == TalviNex.En_CallStatus.Incoming.ToString())
                    {
                        // For example, one match fills the profile fields from list[0] and sets
                        // Profile_Count to 1. Three matches set only Profile_Count to 3. A null or
                        // empty list gives 0.
                        List<vw_Corporate> list = ProfileBL.Fetch_CorporateByPhoneNo(_obj.CallerId, 1);
                        if (list != null && list.Count == 1)
                        {
                            _obj.Profile_CompanyName = list[0].CompanyName;
                            _obj.Profile_PaxName = list[0].CompanyName;
                            _obj.Profile_Count = list.Count;
                            _obj.Profile_Id = list[0].CorporateId.ToString();
                        }
                        else if (list != null && list.Count > 1)
                        {
                            _obj.Profile_Count = list.Count;
                        }
                        else
                        {
                            _obj.Profile_Count = 0;
                        }
                        _messenger.BroadCastMessage(_obj, group);
                        return;
                        
                    }
                }
            }
            else if (notifyType == TalviNex.En_Notify_Type.CreditVoucher.ToString())
            {
                bool isConnectionExists = false;
                string _request_to = obj.CreditVoucher_RequestTo.Value;
                string _request_by = obj.CreditVoucher_RequestBy.Value;

                // An empty RequestTo makes the session check fall back to RequestBy, and
                // Convert.ToInt32 throws on non-numeric text.
                if (_request_to != "")
                {
                    isConnectionExists = CommonBL.Is_SessionExits_For_UserId(Convert.ToInt32(_request_to));
                }
                else
                {
                    isConnectionExists = CommonBL.Is_SessionExits_For_UserId(Convert.ToInt32(_request_by));
                }

                if (!isConnectionExists)
                {
                    return;
                }

                Message _obj = new Message();
                _obj.NotifyType = obj.NotifyType.Value;
                _obj.CreditVoucher_RequestId = obj.CreditVoucher_RequestId.Value;
                _obj.CreditVoucher_RequestTo = obj.CreditVoucher_RequestTo.Value;
                _obj.CreditVoucher_RequestBy = obj.CreditVoucher_RequestBy.Value;
                _obj.EventName = obj.EventName.Value;

                // The call and profile fields are set to empty strings and zero, so the broadcast
                // object carries defined values instead of nulls.
                _obj.CallerId = "";
                _obj.CallId = "";
                _obj.ExtNo = "";
                _obj.Profile_CompanyName = "";
                _obj.Profile_Count = 0;
                _obj.Profile_Id = "";
                _obj.Profile_PaxName = "";
                _obj.TransferedTo_ExtNo = "";

                _messenger.BroadCastMessage(_obj, group);
            }

        }

    }
}

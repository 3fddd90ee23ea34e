// Stand-in for the live-chat client (namespace Liluo.BiliBiliLive) and the Cysharp.Threading.Tasks
// namespace that comes with it. Connect(roomId) hands back a request whose OnDanmuCallBack fires for
// each message sent to that room; here the messages come from BiliBiliLive.Send (the player's `chat`
// command) instead of the network.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    // Imported by OnlineBili and three zombie files, nothing in it used; a type lets `using` compile.
    internal static class NamespacePlaceholder { }
}

namespace Liluo.BiliBiliLive
{
    public interface IBiliBiliLiveRequest
    {
        event Action<BiliBiliLiveDanmuData> OnDanmuCallBack;
        void DisConnect();
    }

    /// <summary>One chat message.</summary>
    public class BiliBiliLiveDanmuData
    {
        public string username;
        public string content;
        public int guardLevel;
    }

    public static class BiliBiliLive
    {
        static readonly List<Request> connected = new List<Request>();

        /// <summary>Already completed, so the caller's await goes on at once.</summary>
        public static Task<IBiliBiliLiveRequest> Connect(int roomId)
        {
            var request = new Request(roomId);
            connected.Add(request);
            return Task.FromResult<IBiliBiliLiveRequest>(request);
        }

        /// <summary>Delivers a message to every connected request of the room.</summary>
        public static void Send(int roomId, string username, string content)
        {
            var data = new BiliBiliLiveDanmuData { username = username, content = content, guardLevel = 0 };
            foreach (Request request in connected.ToArray())
                if (request.roomId == roomId) request.Deliver(data);
        }

        sealed class Request : IBiliBiliLiveRequest
        {
            internal readonly int roomId;
            public event Action<BiliBiliLiveDanmuData> OnDanmuCallBack;
            internal Request(int roomId) { this.roomId = roomId; }
            public void DisConnect() => connected.Remove(this);
            internal void Deliver(BiliBiliLiveDanmuData data) => OnDanmuCallBack?.Invoke(data);
        }
    }
}

/*
 * Holds per-client connection state: a host id, a remote endpoint and a success flag, each freely
 * settable. Init resets the queued byte count and the success flag and marks the client as
 * relayed. The constructor runs Init, so a new instance starts relayed.
 */
using System.Net;

namespace NorreNor
{
    public class NetClientInfo
    {
        int host_id_ = 0;
        System.Net.IPEndPoint remote_endpoint_;
        bool relayed_p2p_ = false;
        int send_queued_amount_in_bytes_ = 0;
        bool connection_success_ = false;
        
        public NetClientInfo()
        {
            Init();
        }

        /// <summary>
        /// Can be called again to reset an instance; the host id and the endpoint keep their
        /// values.
        /// </summary>
        public void Init()
        {
            send_queued_amount_in_bytes_ = 0;
            relayed_p2p_ = true;
            connection_success_ = false;
        }

        public int host_id
        {
            get { return host_id_; }
            set { host_id_ = value; }
        }

        public System.Net.IPEndPoint remote_endpoint
        {
            get { return remote_endpoint_; }
            set { remote_endpoint_ = value; }
        }
        
        public bool connection_success
        {
            get { return connection_success_; }
            set { connection_success_ = value; }
        }
    }
}

/*
 * TCP client for the game server that frames outgoing Msg objects into mStreamToNet and parses
 * incoming bytes from mStreamToGame back into Msg objects. Socket callbacks run off the main
 * thread and append received bytes under a lock on the GameSocket. Update takes the same lock to
 * decode whole packets, pass each one to callback.ProcessNetMessage and then Flush pending output.
 * A packet is a 4-byte length followed by an 8-byte ID, a 4-byte module, a 4-byte cmd and the
 * body, and the length counts everything after itself. The static SendMessage methods go through
 * the most recently constructed Instance and queue messages while it is disconnected, for
 * OnRelogin to resend.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;

public class GameSocket {
	public static GameSocket Instance;
    private long clientMsgId = 0;
	private TcpClient client = null;
	private const int MAX_NET_BUFFER_SIZE = 8192;
	private byte[] recvBuffer = new byte[MAX_NET_BUFFER_SIZE];
	BinaryStream mStreamToNet;
	BinaryStream mStreamToGame;
	public IClientCallback callback;
	public Dictionary<long, string> _clientDataDic = new Dictionary<long, string>();
    public GameSocket() {
		mStreamToNet = new BinaryStream();
		mStreamToGame = new BinaryStream();
		Instance = this;
	}

	public void Update() {
		lock(this) {
			if(client == null || !client.Connected) {
				return;
			}
			while (mStreamToGame.Length > 0) {
				if(mStreamToGame.Length < 4) {
					break;
				}
				Int32 packLen = mStreamToGame.ReadInt32();
				// A length under 16 cannot hold even the ID, module and cmd header, so the stream
				// is treated as corrupt and the connection is dropped.
				if(packLen < 16) {
					UnityEngine.Debug.Log("GameSocket received invalid packet length: " + packLen);
					Disconnect();
					return;
				}
			    if(packLen > mStreamToGame.Length) {
					// Steps back over the length just read, so the whole packet is parsed again
					// once the rest of its bytes arrive.
					mStreamToGame.AddReadPos(-4);
					break;
				}
                Msg msg = new Msg();
				msg.ID = mStreamToGame.ReadInt64();
				msg.module = mStreamToGame.ReadInt32();
                msg.cmd = mStreamToGame.ReadInt32();
				// For example, a packLen of 36 leaves a 20-byte body, while a packLen of exactly
				// 16 leaves Body null.
				int datesize = packLen - 16;
				if(datesize>0){
                   byte[] body=new byte[datesize];
				   mStreamToGame.Read(body, 0, datesize);
                    msg.Body = body;
				}
				// Responses whose ID was stored by SendMessage with isReturnClientData get the
				// JSON of the request body as the second argument; all others get an empty string.
				callback.ProcessNetMessage(msg, _clientDataDic.ContainsKey(msg.ID) ? _clientDataDic[msg.ID] : string.Empty);
			}
			mStreamToGame.Shrink();
			Flush();
		}
	}

	public void Flush() {
		if(mStreamToNet.Length > 0) {
			int n = mStreamToNet.Length;
			byte[] dat = new byte[n];
			mStreamToNet.Read(dat, 0, n);
			client.GetStream().BeginWrite(dat, 0, n, new AsyncCallback(SendThread), this);
			mStreamToNet.Shrink();
		}
	}

	private void RecvOk(int size) {
		mStreamToGame.Write(recvBuffer, 0, size);
	}

	static void ConnectionThread(IAsyncResult ar) {
		GameSocket skt = (GameSocket)ar.AsyncState;
		try {
			skt.client.EndConnect(ar);
			skt.client.GetStream().BeginRead(skt.recvBuffer, 0, MAX_NET_BUFFER_SIZE, new AsyncCallback(RecvThread), skt);
			GameConnect.NotifyConnectionResult(true, string.Empty);
		} catch(Exception e) {
			GameConnect.NotifyConnectionResult(false, e.Message);
		}
	}

	static void SendThread(IAsyncResult ar) {
		GameSocket skt = (GameSocket)ar.AsyncState;
		skt.client.GetStream().EndWrite(ar);
	}

	static void RecvThread(IAsyncResult ar) {
		GameSocket skt = (GameSocket)ar.AsyncState;
		lock(skt) {
			TcpClient tcpClient = skt.client;
			// Disconnect sets client to null, which ends the receive loop here.
			if(tcpClient == null) {
				return;
			}
			int RecvSize;
			try {
				RecvSize = tcpClient.GetStream().EndRead(ar);
			} catch(Exception) {
				return;
			}
			// A read of 0 bytes means the remote side closed the stream, so no further read is
			// started.
			if(RecvSize > 0) {
				skt.RecvOk(RecvSize);
				tcpClient.GetStream().BeginRead(skt.recvBuffer, 0, MAX_NET_BUFFER_SIZE, new AsyncCallback(RecvThread), skt);
			}
		}
	}

	public bool Connect(string ip, int port) {
		IPAddress ipAddr = null;
		try {
			ipAddr = IPAddress.Parse(ip);
		} catch(Exception ex) {
			UnityEngine.Debug.Log(ex.Message);
			try {
				ipAddr = Dns.GetHostAddresses(ip)[0];
			}catch(Exception e) {
                UnityEngine.Debug.Log(e.Message);
					return false;                    
			}
		}
		return Connect(ipAddr, port);
	}

	public bool Connect(byte[] ip, int port) {
		IPAddress ipAddr = new IPAddress(ip);
		return Connect(ipAddr, port);
	}
	
	private bool Connect(IPAddress addr, int port) {
		IPAddress ipAddr = addr;
		IPEndPoint ipEndPoint = new IPEndPoint (ipAddr, port);//(2)设置服务器的IP和端口
		try {
            // This TcpClient constructor connects synchronously, so Connect blocks until it
            // succeeds or throws.
            client = new TcpClient((ipEndPoint.Address).ToString(), port);//连接服务器
			UnityEngine.Debug.Log("GameSocket connected." + (ipEndPoint.Address).ToString());
		} catch(Exception ex) {
			UnityEngine.Debug.Log(ex.Message);
			return false;
		}
		client.GetStream().BeginRead(recvBuffer, 0, MAX_NET_BUFFER_SIZE, new AsyncCallback(RecvThread), this);
		return true;
	}

    //连接服务器_开始时间
    public void BeginConnect(string ip, int port)
    {
        Disconnect();

        //新：兼容ipv6
        string newServerIp = string.Empty;
        AddressFamily addressFamilyNew = AddressFamily.InterNetworkV6;
        // GetIPType supplies the address and address family to connect with, and the outcome
        // arrives in ConnectionThread.
        PureSingleton<BundleIPv6>.instance.GetIPType(ip, port.ToString(), out newServerIp, out addressFamilyNew);
        OutLog.Log("获取IPv6地址，AddressFamily.InterNetworkV6:" + AddressFamily.InterNetworkV6 + "newAddressFamily:" + addressFamilyNew + "newServerIp:" + newServerIp);
        client = new TcpClient(addressFamilyNew);
        client.BeginConnect(newServerIp, port, new AsyncCallback(ConnectionThread), this);
    }
        
	public void Disconnect() {
		if(client == null) {
			return;
		}
		client.Close();
		client = null;
		// Fresh streams drop any partial packet or unsent bytes left from the closed connection.
		mStreamToGame = new BinaryStream();
		mStreamToNet = new BinaryStream();
	}
	
	public bool Connected() {
		if(client == null) {
			return false;
		}
		return client.Connected;
	}

	static Queue<Msg> msgQueue = new Queue<Msg>();

	public static void OnRelogin() {
		if(msgQueue.Count > 0) {
			// The count is taken first because SendMessage re-enqueues a message while still
			// disconnected, and looping on the live count would never end.
			int count = msgQueue.Count;
			for(int i = 0; i < count; i++) {
				Msg msg = msgQueue.Dequeue();
				// Module ROLE with cmd 2 is left out here, as it is from send logging.
				if(msg.module != (int)ENetModule.ROLE || msg.cmd != 2) {
					UIWaiting.Show();
				}
				SendMessage(msg);
			}
		}
	}

	public static void SendMessage(Msg msg) {
		if(Instance.Connected()) {
			BinaryStream _Buffer = new BinaryStream();
			_Buffer.Write(msg.ID);
			_Buffer.Write(msg.module);
			_Buffer.Write(msg.cmd);
			if(msg.Body != null) {
				_Buffer.Write(msg.Body, 0, msg.Body.Length);
			}
			// The length prefix is the header plus body size, for example 36 for a 20-byte body,
			// which matches what Update expects.
			Instance.mStreamToNet.Write(_Buffer.Length);
			Instance.mStreamToNet.Write(_Buffer, _Buffer.Length);
			if(msg.module != (int)ENetModule.ROLE || msg.cmd != 2) {
                OutLog.Log(string.Format("<color='green'>[{3}] SendMessage  module = {0}({1}) , cmd = {2}</color>", msg.module, msg.module, msg.cmd, TimerUtils.GetNowTimer()));
            }
		}
		else {
			msgQueue.Enqueue(msg);
		}
	}

    public static void SendMessage(ENetModule module, int cmd, object body = null, bool isReturnClientData = false)
    {
		if(module != ENetModule.ROLE || cmd != 2) {
            OutLog.Log(string.Format("<color='green'>[{3}] SendMessage  module = {0}({1}) , cmd = {2}</color>", module, (int)module, cmd, TimerUtils.GetNowTimer()));
		}
        Msg msg = new Msg();
        msg.module = (int)module;
        msg.cmd = cmd;
        if (body != null)
        {
            msg.BodyPraseFrom(body);

        }
        if (isReturnClientData)
        {
            Instance._clientDataDic[msg.ID] = Util.ToJson(body);
        }
       
        SendMessage(msg);
    }
}

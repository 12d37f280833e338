// Stand-in for the ad server, which is not part of this source and is not rebuilt.
// dotnet run --project stubs/AdServer -- PORT NUMBER: listens on 127.0.0.1:PORT and answers every request with NUMBER,
// the newest banner number, as plain text. The game reaches it as its proxy: http_proxy=http://127.0.0.1:PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class AdServer {
	public static void Main(string[] args){
		int port = int.Parse(args[0]);
		byte[] body = Encoding.UTF8.GetBytes(args[1]);
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("ad server on 127.0.0.1:" + port + ", newest banner " + args[1]);
		while(true){
			using(TcpClient client = listener.AcceptTcpClient()){
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string line = reader.ReadLine();
				Console.WriteLine(line);
				while(!string.IsNullOrEmpty(line)){ line = reader.ReadLine(); }
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		}
	}
}

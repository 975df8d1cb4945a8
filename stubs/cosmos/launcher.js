// Stand-in for the cloud store (Azure Cosmos DB, NoSQL API) on this machine. Starts
// @vercel/cosmosdb-server over HTTPS on port 8081 on all interfaces, with a certificate for
// localhost made at the first start and trusted by the system and by Mono, then loads seed.json
// (companies, sites, users, system settings) into the database and container named in
// ../appsettings.json through the server's REST API. The server keeps everything in memory.
const { execFileSync } = require("child_process");
const fs = require("fs");
const https = require("https");
const path = require("path");
const { createHttpsServer } = require("@vercel/cosmosdb-server");

const port = 8081;
const runDirectory = path.join(__dirname, "..", "run", "cosmos");
const certFile = path.join(runDirectory, "cert.pem");
const keyFile = path.join(runDirectory, "key.pem");
const settings = JSON.parse(fs.readFileSync(path.join(__dirname, "..", "appsettings.json"), "utf8"));

function makeTrustedCertificate() {
  fs.mkdirSync(runDirectory, { recursive: true });
  if (!fs.existsSync(certFile)) {
    execFileSync("openssl", ["req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650", "-subj", "/CN=localhost",
      "-addext", "subjectAltName=DNS:localhost,IP:127.0.0.1", "-keyout", keyFile, "-out", certFile], { stdio: "ignore" });
  }
  fs.copyFileSync(certFile, "/usr/local/share/ca-certificates/fixtureline-cosmos-stand-in.crt");
  execFileSync("update-ca-certificates", { stdio: "ignore" });
  execFileSync("cert-sync", ["--quiet", "/etc/ssl/certs/ca-certificates.crt"], { stdio: "ignore" });
}

function request(method, resourcePath, body, headers = {}) {
  return new Promise((resolve, reject) => {
    const data = JSON.stringify(body);
    const req = https.request({ host: "localhost", port, method, path: resourcePath, ca: fs.readFileSync(certFile),
      headers: { "content-type": "application/json", "content-length": Buffer.byteLength(data), ...headers } }, res => {
      let answer = "";
      res.on("data", chunk => { answer += chunk; });
      res.on("end", () => (res.statusCode < 300 ? resolve(answer) : reject(new Error(`${method} ${resourcePath}: ${res.statusCode} ${answer}`))));
    });
    req.on("error", reject);
    req.end(data);
  });
}

async function seed() {
  const database = settings.DallevikDatabaseName;
  const container = settings.DallevikContainerName;
  await request("POST", "/dbs", { id: database });
  await request("POST", `/dbs/${database}/colls`, { id: container, partitionKey: { paths: ["/DallevikType"], kind: "Hash" } });
  const documents = JSON.parse(fs.readFileSync(path.join(__dirname, "seed.json"), "utf8"));
  for (const document of documents) {
    await request("POST", `/dbs/${database}/colls/${container}/docs`, document, {
      "x-ms-documentdb-is-upsert": "True", "x-ms-documentdb-partitionkey": JSON.stringify([document.DallevikType]) });
  }
  console.log(`Seeded ${documents.length} documents into ${database}/${container}`);
}

makeTrustedCertificate();
const server = createHttpsServer({ cert: fs.readFileSync(certFile), key: fs.readFileSync(keyFile) });
server.listen(port, "0.0.0.0", () => {
  console.log(`Cloud store stand-in listening on https://localhost:${port}`);
  seed().catch(error => { console.error(error); process.exit(1); });
});

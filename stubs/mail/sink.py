# Stand-in for the SMTP server: an aiosmtpd handler that accepts every message and prints its
# envelope (sender and every recipient, Bcc included) and its content to standard output.
class Sink:
    async def handle_DATA(self, server, session, envelope):
        print(f"MAIL FROM: {envelope.mail_from}", flush=True)
        print(f"RCPT TO: {', '.join(envelope.rcpt_tos)}", flush=True)
        print(envelope.content.decode("utf-8", "replace"), flush=True)
        print("---- END OF MESSAGE ----", flush=True)
        return "250 Message accepted for delivery"

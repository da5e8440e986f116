// Empty until the stand-ins land; the stub library's replacements live beside this file.

/*
 * Recovers an XML document from an encrypted resource directory. loadKeyStore must run first: it
 * reads a triple-DES key from keystore.bin, and that key goes into getCGNData. getCGNData decrypts
 * resource.cgn into a zip named resource.cgz, pulls one entry from it and decrypts that entry
 * again with the same key. Finally it deletes the zip and returns the text. Most failures are
 * printed and logged, then turned into a null result, so callers cannot tell a missing key,
 * archive or entry apart.
 */
namespace com.pribevio.plugin
{
    using java.io;
    using java.lang;
    using java.security;
    using java.security.cert;
    using java.util.zip;
    using javax.crypto;
    using org.apache.log4j;

    public class ParseResouce : Object
    {
        /// <summary>
        /// One logger shared by the static key-loading methods and all instances, used only at info
        /// level.
        /// </summary>
        internal static Logger logger;

        static ParseResouce()
        {
            logger = Logger.getLogger("");
        }

        /// <summary>
        /// A missing file yields null at once; other checked exceptions from the keystore API
        /// propagate to loadKeyStore, which logs them.
        /// </summary>
        private static Key loadKeys(string keystorePath)
        {
            File file = new File(keystorePath);
            Key key = null;
            if (!file.exists())
            {
                return null;
            }
            KeyStore instance = KeyStore.getInstance("JCEKS");
            // The same char array protects both the keystore and the pgkey entry.
            char[] password = getCharArray("password");
            FileInputStream inStream = new FileInputStream(file);
            try
            {
                instance.load(inStream, password);
                key = instance.getKey("pgkey", password);
            }
            catch (EOFException)
            {
                instance.load(null, password);
            }
            return key;
        }

        private static char[] getCharArray(string passwordStr)
        {
            // Null and zero-length input both yield null rather than an empty array.
            if ((passwordStr == null) || String.instancehelper_equalsIgnoreCase(passwordStr, ""))
            {
                return null;
            }
            return passwordStr.ToCharArray();
        }

        public ParseResouce()
        {
        }

        private byte[] decrypt(byte[] encrypedBytes, Key key)
        {
            // Triple DES in ECB mode with PKCS7 padding; the ciphertext length must be a multiple
            // of 8, or doFinal throws IllegalBlockSizeException, and a wrong key usually shows up
            // as BadPaddingException.
            Cipher cipher = Cipher.getInstance("DESede/ECB/PKCS7Padding");
            cipher.init(Cipher.DECRYPT_MODE, key);
            // getOutputSize is only an upper bound: decrypting 24 bytes reserves 24, but if the
            // final byte says 4 bytes of padding, doFinal strips them and 20 bytes are copied out.
            int outputSize = cipher.getOutputSize(encrypedBytes.Length);
            byte[] buffer = new byte[outputSize];
            int decryptedLength = cipher.update(encrypedBytes, 0, encrypedBytes.Length, buffer, 0);
            // doFinal writes after the bytes update already produced, so the two counts add up to
            // the exact plaintext length.
            decryptedLength += cipher.doFinal(buffer, decryptedLength);
            byte[] decrypted = new byte[decryptedLength];
            java.lang.System.arraycopy(buffer, 0, decrypted, 0, decryptedLength);
            return decrypted;
        }

        private void createCGZFileFromCGN(string respath, Key key)
        {
            // Creating the file first lets the output stream below overwrite it; any existing
            // archive is replaced.
            File file2 = new File(respath + File.separator + "resource.cgz");
            if (!file2.exists())
            {
                file2.createNewFile();
            }
            File file = new File(respath + File.separator + "resource.cgn");
            BufferedInputStream input = new BufferedInputStream(new FileInputStream(file));
            // The buffer is sized from the file length so the whole file is decrypted as one block
            // sequence; the cast to int limits this to files under 2 GB.
            int length = (int) file.length();
            byte[] buffer = new byte[length];
            while (input.read(buffer) != -1)
            {
            }
            byte[] buffer2 = this.decrypt(buffer, key);
            FileOutputStream stream2 = new FileOutputStream(file2);
            stream2.write(buffer2);
            stream2.flush();
            stream2.close();
            input.close();
        }

        /// <summary>
        /// Exceptions from rebuilding the archive are only logged, and the method still goes on to
        /// read whatever resource.cgz is on disk.
        /// </summary>
        public virtual string getCGNData(string resourcePath, string aliasName, Key key)
        {
            try
            {
                this.createCGZFileFromCGN(resourcePath, key);
            }
            catch (InvalidKeyException exception)
            {
                Throwable.instancehelper_printStackTrace(exception);
                logger.info("InvalidKeyException :" + Throwable.instancehelper_toString(exception));
            }
            catch (NoSuchAlgorithmException exception2)
            {
                Throwable.instancehelper_printStackTrace(exception2);
                logger.info("NoSuchAlgorithmException :" + Throwable.instancehelper_toString(exception2));
            }
            catch (NoSuchPaddingException exception3)
            {
                Throwable.instancehelper_printStackTrace(exception3);
                logger.info("NoSuchPaddingException :" + Throwable.instancehelper_toString(exception3));
            }
            catch (ShortBufferException exception4)
            {
                Throwable.instancehelper_printStackTrace(exception4);
                logger.info("ShortBufferException :" + Throwable.instancehelper_toString(exception4));
            }
            catch (IllegalBlockSizeException exception5)
            {
                Throwable.instancehelper_printStackTrace(exception5);
                logger.info("IllegalBlockSizeException :" + Throwable.instancehelper_toString(exception5));
            }
            catch (BadPaddingException exception6)
            {
                Throwable.instancehelper_printStackTrace(exception6);
                logger.info("BadPaddingException :" + Throwable.instancehelper_toString(exception6));
            }
            catch (IOException exception7)
            {
                Throwable.instancehelper_printStackTrace(exception7);
                logger.info("IOException :" + Throwable.instancehelper_toString(exception7));
            }
            byte[] encrypedBytes = null;
            byte[] buffer2 = this.extractZIPAndReadXML(aliasName + ".xml", resourcePath);
            // Null means the archive could not be opened, and an empty array means it has no entry
            // named aliasName plus ".xml". Both return null and leave the archive in place.
            if ((buffer2 == null) || (buffer2.Length == 0))
            {
                return null;
            }
            try
            {
                encrypedBytes = this.decrypt(buffer2, key);
            }
            catch (InvalidKeyException exception8)
            {
                Throwable.instancehelper_printStackTrace(exception8);
                logger.info("InvalidKeyException :" + Throwable.instancehelper_toString(exception8));
            }
            catch (NoSuchAlgorithmException exception9)
            {
                Throwable.instancehelper_printStackTrace(exception9);
                logger.info("NoSuchAlgorithmException :" + Throwable.instancehelper_toString(exception9));
            }
            catch (NoSuchPaddingException exception10)
            {
                Throwable.instancehelper_printStackTrace(exception10);
                logger.info("NoSuchPaddingException :" + Throwable.instancehelper_toString(exception10));
            }
            catch (ShortBufferException exception11)
            {
                Throwable.instancehelper_printStackTrace(exception11);
                logger.info("ShortBufferException :" + Throwable.instancehelper_toString(exception11));
            }
            catch (IllegalBlockSizeException exception12)
            {
                Throwable.instancehelper_printStackTrace(exception12);
                logger.info("IllegalBlockSizeException :" + Throwable.instancehelper_toString(exception12));
            }
            catch (BadPaddingException exception13)
            {
                Throwable.instancehelper_printStackTrace(exception13);
                logger.info("BadPaddingException :" + Throwable.instancehelper_toString(exception13));
            }
            // The archive is deleted only after the entry decrypts; on a decryption failure
            // resource.cgz stays on disk.
            if (encrypedBytes != null)
            {
                this.deleteFile(resourcePath + File.separator + "resource.cgz");
                // Decodes with the .NET default encoding, so the text depends on the host's
                // settings.
                return global::System.Text.Encoding.Default.GetString(encrypedBytes);
            }
            return null;
        }

        private void deleteFile(string path)
        {
            File file = new File(path);
            file.delete();
        }

        /// <summary>
        /// Copies in 1 KB chunks until read returns -1, then closes both streams, so the caller
        /// cannot use either stream afterwards. Closing a ByteArrayOutputStream has no effect on
        /// its contents, so they can still be read.
        /// </summary>
        public static void copyInputStream(InputStream @in, OutputStream @out)
        {
            int bytesRead;
            byte[] buffer = new byte[0x400];
            while ((bytesRead = @in.read(buffer)) >= 0)
            {
                @out.write(buffer, 0, bytesRead);
            }
            @in.close();
            @out.close();
        }

        private byte[] extractZIPAndReadXML(string xmlName, string path)
        {
            ByteArrayOutputStream stream = new ByteArrayOutputStream();
            try
            {
                // The archive name is fixed; the xmlName argument only selects the entry inside
                // it.
                ZipFile file = new ZipFile(path + File.separator + "resource.cgz");
                ZipEntry entry = file.getEntry(xmlName);
                if (entry != null)
                {
                    InputStream inputStream = file.getInputStream(entry);
                    copyInputStream(inputStream, stream);
                }
                file.close();
            }
            catch (IOException exception)
            {
                logger.info("Exception in extractZIPAndReadXML :" + Throwable.instancehelper_toString(exception));
                Throwable.instancehelper_printStackTrace(exception);
                return null;
            }
            // stream is never null here, so a missing entry returns an empty array rather than
            // null.
            if (stream != null)
            {
                return stream.toByteArray();
            }
            return null;
        }

        /// <summary>
        /// Expects a directory and appends keystore.bin. It returns null when the file is missing,
        /// empty or unreadable, and logs any keystore exception instead of passing it on.
        /// </summary>
        public static Key loadKeyStore(string keystorePath)
        {
            string path = keystorePath + File.separator + "keystore.bin";
            logger.info("keystorelocation : " + path);
            Key key = null;
            try
            {
                key = loadKeys(path);
            }
            catch (KeyStoreException exception)
            {
                Throwable.instancehelper_printStackTrace(exception);
                logger.info("KeyStoreException : " + Throwable.instancehelper_toString(exception));
            }
            catch (NoSuchAlgorithmException exception2)
            {
                Throwable.instancehelper_printStackTrace(exception2);
                logger.info("NoSuchAlgorithmException : " + Throwable.instancehelper_toString(exception2));
            }
            catch (CertificateException exception3)
            {
                Throwable.instancehelper_printStackTrace(exception3);
                logger.info("CertificateException : " + Throwable.instancehelper_toString(exception3));
            }
            catch (UnrecoverableKeyException exception4)
            {
                Throwable.instancehelper_printStackTrace(exception4);
                logger.info("UnrecoverableKeyException : " + Throwable.instancehelper_toString(exception4));
            }
            catch (IOException exception5)
            {
                Throwable.instancehelper_printStackTrace(exception5);
                logger.info("IOException : " + Throwable.instancehelper_toString(exception5));
            }
            return key;
        }
    }
}

-- Banco do Cadastro_DB no MariaDB. Como root: mariadb < Entidades/cadastro_db.sql
-- Cria o banco e o login usados por Entidades.Conexao e recria as tabelas com os dados iniciais.
SET NAMES utf8mb4;

CREATE DATABASE IF NOT EXISTS cadastro_db CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'cadastro_db'@'localhost' IDENTIFIED BY 'cadastro_db';
GRANT ALL PRIVILEGES ON cadastro_db.* TO 'cadastro_db'@'localhost';

USE cadastro_db;

DROP TABLE IF EXISTS vendas, colaborador, meios_pagamento, servicos_produtos;

CREATE TABLE colaborador (
    id INT AUTO_INCREMENT PRIMARY KEY,
    login VARCHAR(50) NOT NULL UNIQUE,
    nome VARCHAR(100),
    senha VARCHAR(100),
    qtd_incorretas INT NOT NULL DEFAULT 0,
    bloqueado BOOLEAN NOT NULL DEFAULT 0,
    ativo BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE meios_pagamento (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nome VARCHAR(100)
);

CREATE TABLE servicos_produtos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nome VARCHAR(100),
    descricao VARCHAR(255)
);

CREATE TABLE vendas (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nome_cliente VARCHAR(100),
    id_colaborador INT NOT NULL,
    id_meio_pagamento INT NOT NULL,
    id_servico_produto INT NOT NULL,
    valor DECIMAL(10,2) NOT NULL,
    data DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    FOREIGN KEY (id_colaborador) REFERENCES colaborador (id) ON DELETE CASCADE,
    FOREIGN KEY (id_meio_pagamento) REFERENCES meios_pagamento (id),
    FOREIGN KEY (id_servico_produto) REFERENCES servicos_produtos (id)
);

-- O administrador é o id 1: Principal soma a parte dos demais colaboradores no primeiro card.
INSERT INTO colaborador (id, login, nome, senha) VALUES (1, 'admin', 'Administrador', 'admin');

-- CadVendas permite parcelas no índice 1 do combo e desconta 1,9% no índice 2.
INSERT INTO meios_pagamento (nome) VALUES ('Dinheiro'), ('Cartão de crédito'), ('Cartão de débito');
